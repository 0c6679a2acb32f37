/*
 * Requires only the Dutch name when updating a hotspot group; a whitespace-only name also fails
 * NotEmpty.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators;

public class UpdateHotspotGroupRequestValidator : AbstractValidator<UpdateHotspotGroupRequest>
{
    public UpdateHotspotGroupRequestValidator()
    {
        RuleFor(p => p.NameNL).NotEmpty().WithMessage("Vergeet de naam van de bezienswaardighedencategorie niet");
    }
}
