/*
 * Requires both a hotspot group ID and a position; NotEmpty rejects null, empty or default values,
 * and each failure shows the same refresh-page message.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators;

public class SetHotspotGroupPositionRequestValidator : AbstractValidator<SetHotspotGroupPositionRequest>
{
    public SetHotspotGroupPositionRequestValidator()
    {
        RuleFor(p => p.HotspotGroupID).NotEmpty().WithMessage("Er ging iets mis, refresh de pagina");
        RuleFor(p => p.Position).NotEmpty().WithMessage("Er ging iets mis, refresh de pagina");
    }
}
