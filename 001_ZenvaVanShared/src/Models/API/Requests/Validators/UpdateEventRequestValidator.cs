/*
 * Validates an event update. A Dutch name, a date, a start time and an end time are always
 * required, while button text and link are required only when the event links to an external site.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators;

public class UpdateEventRequestValidator : AbstractValidator<UpdateEventRequest>
{
    public UpdateEventRequestValidator()
    {
        RuleFor(p => p.NameNL).NotEmpty().WithMessage("Vergeet de naam van de bezienswaardigheid niet");
        RuleFor(p => p.Date).NotEmpty().WithMessage("Vergeet de datum niet");
        RuleFor(p => p.StartTimeUtc).NotEmpty().WithMessage("Vergeet de starttijd niet");
        RuleFor(p => p.EndTimeUtc).NotEmpty().WithMessage("Vergeet de eindtijd niet");
        // The comparison is strict, so a start time equal to the end time fails.
        RuleFor(p => p.StartTimeUtc).LessThan(p => p.EndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn");

        // Only the Dutch button text and link are required; the other languages may stay empty.
        When(p => p.HasButtonToExternalSite, () =>
        {
            RuleFor(p => p.ExternalSiteButtonTextNL).NotEmpty().WithMessage("Vergeet niet in ieder geval een Nederlandse tekst voor de knop op te geven");
            RuleFor(p => p.ExternalSiteButtonLinkNL).NotEmpty().WithMessage("Vergeet niet in ieder geval een Nederlandse link op te geven voor de knop, deze wordt als standaard gebruikt als je de andere links leeg laat");
        });
    }
}
