/*
 * Validates a request to add a user: first and last name and at least one organisation are
 * required, the email needs an '@' that is neither its first nor its last character, and the
 * password is checked only when it is not sent by mail.
 */
using FluentValidation;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class AddUserRequestValidator : AbstractValidator<AddUserRequest>
    {
        public AddUserRequestValidator()
        {
            RuleFor(p => p.FirstName).NotEmpty().WithMessage("Vergeet uw voornaam niet in te vullen");

            RuleFor(p => p.LastName).NotEmpty().WithMessage("Vergeet uw achternaam niet in te vullen");

            RuleFor(p => p.Email).EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible).WithMessage("Het ingevulde e-mailadres is ongeldig");

            RuleFor(p => p.Organisations).NotEmpty().WithMessage("Kies minstens één organisatie");

            // When PasswordByMail is true, the rules inside are skipped, so any Password value,
            // even an empty one, passes.
            When(p => !p.PasswordByMail, () =>
            {
                // Each check has its own message, so a seven-character value such as "Abcde1!"
                // fails MinimumLength(8) whatever the other checks report.
                RuleFor(p => p.Password)
                .NotEmpty().WithMessage("Vergeet niet een wachtwoord in te vullen")
                .MinimumLength(8).WithMessage($"Wachtwoorden moeten minstens {8} tekens hebben")
                .Must(p => p.HasNumber()).WithMessage("Wachtwoorden moeten een getal bevatten")
                .Must(p => p.HasLowerCase()).WithMessage("Wachtwoorden moeten een kleine letter bevatten")
                .Must(p => p.HasUpperCase()).WithMessage("Wachtwoorden moeten een hoofdletter bevatten")
                .Must(p => p.HasNonAlphaNumeric()).WithMessage("Wachtwoorden moeten een speciaal teken bevatten");
            });
        }
    }
}
