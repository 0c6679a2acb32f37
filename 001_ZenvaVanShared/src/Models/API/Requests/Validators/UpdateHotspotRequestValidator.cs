/*
 * Checks an UpdateHotspotRequest with FluentValidation and returns Dutch messages for the user.
 * NameNL is always required. For each weekday, the opening and closing times are checked only
 * while that day's IsClosed flag is false. On an open day both times must be present and the start
 * must come strictly before the end. When HasButtonToExternalSite is set, the NL button text and
 * NL link become required.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators;

public class UpdateHotspotRequestValidator : AbstractValidator<UpdateHotspotRequest>
{
    public UpdateHotspotRequestValidator()
    {
        // NotEmpty fails on null, empty or whitespace-only text, so a name made only of spaces is
        // rejected.
        RuleFor(p => p.NameNL).NotEmpty().WithMessage("Vergeet de naam van de bezienswaardigheid niet");
    
        // Open days
        When(p => !p.IsClosedMon, () =>
        {
            // NotEmpty also rejects a value equal to its type's default, not only null, so a time
            // at that default counts as missing.
            RuleFor(p => p.MonStartTimeUtc).NotEmpty()
                .WithMessage("Vergeet de openingstijd op maandag niet");
            RuleFor(p => p.MonEndTimeUtc).NotEmpty()
                .WithMessage("Vergeet de sluitingstijd op maandag niet");
            // LessThan is strict and compares the two values as they are: 09:00 to 09:00 fails,
            // and so does an overnight span such as 22:00 to 02:00, because 22:00 is not less than
            // 02:00.
            RuleFor(p => p.MonStartTimeUtc).LessThan(p => p.MonEndTimeUtc)
                .WithMessage("De starttijd moet voor de eindtijd zijn op maandag");
        });
        
        // Each day's three rules are separate, so one day can produce more than one message; the
        // same pattern repeats through Sunday.
        When(p => !p.IsClosedTue, () =>
        {
            RuleFor(p => p.TueStartTimeUtc).NotEmpty()
                .WithMessage("Vergeet de openingstijd op dinsdag niet");
            RuleFor(p => p.TueEndTimeUtc).NotEmpty()
                .WithMessage("Vergeet de sluitingstijd op dinsdag niet");
            RuleFor(p => p.TueStartTimeUtc).LessThan(p => p.TueEndTimeUtc)
                .WithMessage("De starttijd moet voor de eindtijd zijn op dinsdag");
        });
        
        When(p => !p.IsClosedWed, () =>
        {
            RuleFor(p => p.WedStartTimeUtc).NotEmpty()
                .WithMessage("Vergeet de openingstijd op woensdag niet");
            RuleFor(p => p.WedEndTimeUtc).NotEmpty()
                .WithMessage("Vergeet de sluitingstijd op woensdag niet");
            RuleFor(p => p.WedStartTimeUtc).LessThan(p => p.WedEndTimeUtc)
                .WithMessage("De starttijd moet voor de eindtijd zijn op woensdag");
        });
        
        When(p => !p.IsClosedThu, () =>
        {
            RuleFor(p => p.ThuStartTimeUtc).NotEmpty()
                .WithMessage("Vergeet de openingstijd op donderdag niet");
            RuleFor(p => p.ThuEndTimeUtc).NotEmpty()
                .WithMessage("Vergeet de sluitingstijd op donderdag niet");
            RuleFor(p => p.ThuStartTimeUtc).LessThan(p => p.ThuEndTimeUtc)
                .WithMessage("De starttijd moet voor de eindtijd zijn op donderdag");
        });
        
        When(p => !p.IsClosedFri, () =>
        {
            RuleFor(p => p.FriStartTimeUtc).NotEmpty()
                .WithMessage("Vergeet de openingstijd op vrijdag niet");
            RuleFor(p => p.FriEndTimeUtc).NotEmpty()
                .WithMessage("Vergeet de sluitingstijd op vrijdag niet");
            RuleFor(p => p.FriStartTimeUtc).LessThan(p => p.FriEndTimeUtc)
                .WithMessage("De starttijd moet voor de eindtijd zijn op vrijdag");
        });
        
        When(p => !p.IsClosedSat, () =>
        {
            RuleFor(p => p.SatStartTimeUtc).NotEmpty()
                .WithMessage("Vergeet de openingstijd op zaterdag niet");
            RuleFor(p => p.SatEndTimeUtc).NotEmpty()
                .WithMessage("Vergeet de sluitingstijd op zaterdag niet");
            RuleFor(p => p.SatStartTimeUtc).LessThan(p => p.SatEndTimeUtc)
                .WithMessage("De starttijd moet voor de eindtijd zijn op zaterdag");
        });
        
        When(p => !p.IsClosedSun, () =>
        {
            RuleFor(p => p.SunStartTimeUtc).NotEmpty()
                .WithMessage("Vergeet de openingstijd op zondag niet");
            RuleFor(p => p.SunEndTimeUtc).NotEmpty()
                .WithMessage("Vergeet de sluitingstijd op zondag niet");
            RuleFor(p => p.SunStartTimeUtc).LessThan(p => p.SunEndTimeUtc)
                .WithMessage("De starttijd moet voor de eindtijd zijn op zondag");
        });
    
        // These rules are active only when HasButtonToExternalSite is true; when it is false, the
        // button text and link are not checked at all.
        When(p => p.HasButtonToExternalSite, () =>
        {
            RuleFor(p => p.ExternalSiteButtonTextNL)
                .NotEmpty()
                .WithMessage("Vergeet niet in ieder geval een Nederlandse tekst voor de knop op te geven");
            
            // Only the NL link is required; the message tells the user that it serves as the
            // default when the other links are left empty.
            RuleFor(p => p.ExternalSiteButtonLinkNL)
                .NotEmpty()
                .WithMessage("Vergeet niet in ieder geval een Nederlandse link op te geven voor de knop, deze wordt als standaard gebruikt als je de andere links leeg laat");
        });
        
    }
}
