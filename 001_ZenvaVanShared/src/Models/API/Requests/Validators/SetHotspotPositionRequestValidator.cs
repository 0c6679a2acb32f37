/*
 * Requires both a hotspot ID and a position; a null, empty or default value returns the
 * refresh-page message.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators;

public class SetHotspotPositionRequestValidator : AbstractValidator<SetHotspotPositionRequest>
{
    public SetHotspotPositionRequestValidator()
    {
        RuleFor(p => p.HotspotID).NotEmpty().WithMessage("Er ging iets mis, refresh de pagina");
        RuleFor(p => p.Position).NotEmpty().WithMessage("Er ging iets mis, refresh de pagina");
    }
}
