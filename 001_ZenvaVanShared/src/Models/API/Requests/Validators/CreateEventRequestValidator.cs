/*
 * Validates an event request. The Dutch name, date, start time and end time are required, and the
 * start must come before the end. A Dutch button text and link are required only when the event
 * has a button to an external site.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class CreateEventRequestValidator : AbstractValidator<CreateEventRequest>
    {
        public CreateEventRequestValidator()
        {
            RuleFor(p => p.NameNL).NotEmpty().WithMessage("Vergeet de naam van de bezienswaardigheid niet");

            RuleFor(p => p.Date).NotEmpty().WithMessage("Vergeet de datum niet");

            // NotEmpty rejects null and also the type's default value.
            RuleFor(p => p.StartTimeUtc).NotEmpty().WithMessage("Vergeet de starttijd niet");

            RuleFor(p => p.EndTimeUtc).NotEmpty().WithMessage("Vergeet de eindtijd niet");

            // The comparison is strict: a start of 14:00 with an end of 13:00 fails, and so do
            // equal times.
            RuleFor(p => p.StartTimeUtc).LessThan(p => p.EndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn");

            When(p => p.HasButtonToExternalSite, () =>
            {
                RuleFor(p => p.ExternalSiteButtonTextNL).NotEmpty().WithMessage("Vergeet niet in ieder geval een Nederlandse tekst voor de knop op te geven");
                RuleFor(p => p.ExternalSiteButtonLinkNL).NotEmpty().WithMessage("Vergeet niet in ieder geval een Nederlandse link op te geven voor de knop, deze wordt als standaard gebruikt als je de andere links leeg laat");
            });
        }
    }
}
