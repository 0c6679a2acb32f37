/*
 * Rejects a hotspot group request whose Dutch name is null, empty or whitespace; no other property
 * is checked.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class CreateHotspotGroupRequestValidator : AbstractValidator<CreateHotspotGroupRequest>
    {
        public CreateHotspotGroupRequestValidator()
        {
            RuleFor(p => p.NameNL).NotEmpty().WithMessage("Vergeet de naam van de bezienswaardighedencategorie niet");
        }
    }
}
