/*
 * Validates a request to create a hotspot with FluentValidation and reports Dutch messages for
 * each failed rule. The Dutch name is always required. For each weekday whose closed flag is
 * false, the day needs a start time and an end time, and the start must come before the end. When
 * the request asks for a button to an external site, the Dutch button text and Dutch link are
 * required. All rules are registered once, in the constructor, and are checked together when the
 * validator is run against a request.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class CreateHotspotRequestValidator : AbstractValidator<CreateHotspotRequest>
    {
        public CreateHotspotRequestValidator()
        {
            // Checked for every request, whatever the opening hours or button settings are.
            RuleFor(p => p.NameNL).NotEmpty().WithMessage("Vergeet de naam van de bezienswaardigheid niet");

            // The When condition gates the whole block, so a day marked closed skips all three of
            // its time checks; the same three-rule pattern repeats for each of the seven days.
            When(p => p.IsClosedMon == false, () =>
            {
                RuleFor(p => p.MonStartTimeUtc).NotEmpty().WithMessage("Vergeet de openingstijd op maandag niet");
                RuleFor(p => p.MonEndTimeUtc).NotEmpty().WithMessage("Vergeet de sluitingstijd op maandag niet");
                // Compares the two times of the same request, so Monday 09:00 to 17:00 passes
                // while 17:00 to 09:00 fails with this message.
                RuleFor(p => p.MonStartTimeUtc).LessThan(p => p.MonEndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn op maandag");
            });

            // The Tuesday rules mirror Monday's, with Tuesday's flag and fields.
            When(p => p.IsClosedTue == false, () =>
            {
                RuleFor(p => p.TueStartTimeUtc).NotEmpty().WithMessage("Vergeet de openingstijd op dinsdag niet");
                RuleFor(p => p.TueEndTimeUtc).NotEmpty().WithMessage("Vergeet de sluitingstijd op dinsdag niet");
                RuleFor(p => p.TueStartTimeUtc).LessThan(p => p.TueEndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn op dinsdag");
            });

            When(p => p.IsClosedWed == false, () =>
            {
                RuleFor(p => p.WedStartTimeUtc).NotEmpty().WithMessage("Vergeet de openingstijd op woensdag niet");
                RuleFor(p => p.WedEndTimeUtc).NotEmpty().WithMessage("Vergeet de sluitingstijd op woensdag niet");
                RuleFor(p => p.WedStartTimeUtc).LessThan(p => p.WedEndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn op woensdag");
            });

            When(p => p.IsClosedThu == false, () =>
            {
                RuleFor(p => p.ThuStartTimeUtc).NotEmpty().WithMessage("Vergeet de openingstijd op donderdag niet");
                RuleFor(p => p.ThuEndTimeUtc).NotEmpty().WithMessage("Vergeet de sluitingstijd op donderdag niet");
                RuleFor(p => p.ThuStartTimeUtc).LessThan(p => p.ThuEndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn op donderdag");
            });

            When(p => p.IsClosedFri == false, () =>
            {
                RuleFor(p => p.FriStartTimeUtc).NotEmpty().WithMessage("Vergeet de openingstijd op vrijdag niet");
                RuleFor(p => p.FriEndTimeUtc).NotEmpty().WithMessage("Vergeet de sluitingstijd op vrijdag niet");
                RuleFor(p => p.FriStartTimeUtc).LessThan(p => p.FriEndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn op vrijdag");
            });

            When(p => p.IsClosedSat == false, () =>
            {
                RuleFor(p => p.SatStartTimeUtc).NotEmpty().WithMessage("Vergeet de openingstijd op zaterdag niet");
                RuleFor(p => p.SatEndTimeUtc).NotEmpty().WithMessage("Vergeet de sluitingstijd op zaterdag niet");
                RuleFor(p => p.SatStartTimeUtc).LessThan(p => p.SatEndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn op zaterdag");
            });

            // The Sunday block closes the weekly schedule, and the same three checks apply to
            // Sunday's fields.
            When(p => p.IsClosedSun == false, () =>
            {
                RuleFor(p => p.SunStartTimeUtc).NotEmpty().WithMessage("Vergeet de openingstijd op zondag niet");
                RuleFor(p => p.SunEndTimeUtc).NotEmpty().WithMessage("Vergeet de sluitingstijd op zondag niet");
                RuleFor(p => p.SunStartTimeUtc).LessThan(p => p.SunEndTimeUtc).WithMessage("De starttijd moet voor de eindtijd zijn op zondag");
            });

            // With the button flag off, no button fields are checked.
            When(p => p.HasButtonToExternalSite == true, () =>
            {
                // Only the Dutch text and link are enforced here, and the other language variants
                // get no rules.
                RuleFor(p => p.ExternalSiteButtonTextNL).NotEmpty().WithMessage("Vergeet niet in ieder geval een Nederlandse tekst voor de knop op te geven");
                RuleFor(p => p.ExternalSiteButtonLinkNL).NotEmpty().WithMessage("Vergeet niet in ieder geval een Nederlandse link op te geven voor de knop, deze wordt als standaard gebruikt als je de andere links leeg laat");
            });
        }
    }
}
