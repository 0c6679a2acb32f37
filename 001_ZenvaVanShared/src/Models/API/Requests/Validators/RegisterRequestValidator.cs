/*
 * Checks a registration request before it is accepted. Each RuleFor adds an independent rule, and
 * FluentValidation reports every failing check with its own Dutch message, so a weak password can
 * return several messages at once. The password rules match those used for a password reset.
 */
using FluentValidation;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class RegisterRequestValidator: AbstractValidator<RegisterRequest>
    {
        public RegisterRequestValidator()
        {
            RuleFor(p => p.FirstName).NotEmpty().WithMessage("Vergeet uw voornaam niet in te vullen");
            RuleFor(p => p.LastName).NotEmpty().WithMessage("Vergeet uw achternaam niet in te vullen");
            // AspNetCoreCompatible mode only requires a single @ that is neither the first nor the
            // last character, so "a@b" passes.
            RuleFor(p => p.Email).NotEmpty().WithMessage("Vergeet uw e-mailadres niet in te vullen").EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible).WithMessage("Het ingevulde e-mailadres is ongeldig");
            RuleFor(p => p.Password)
                    .NotEmpty().WithMessage("Vergeet niet een wachtwoord in te vullen")
                    .MinimumLength(8).WithMessage($"Wachtwoorden moeten minstens {8} tekens hebben")
                    .Must(p => p.HasNumber()).WithMessage("Wachtwoorden moeten een getal bevatten")
                    .Must(p => p.HasLowerCase()).WithMessage("Wachtwoorden moeten een kleine letter bevatten")
                    .Must(p => p.HasUpperCase()).WithMessage("Wachtwoorden moeten een hoofdletter bevatten")
                    .Must(p => p.HasNonAlphaNumeric()).WithMessage("Wachtwoorden moeten een speciaal teken bevatten")
                ;

            // The mismatch error is attached to Password, not to ConfirmPassword.
            RuleFor(p => p.Password).Equal(p => p.ConfirmPassword).WithMessage("De beide wachtwoorden komen niet overeen");

            RuleFor(p => p.CampingNames).NotEmpty().WithMessage("Vergeet niet uw campingnaam ingevullen");

            RuleFor(p => p.AgreeWithAVG).Equal(true).WithMessage("Ga akkoord met het privacy statement");
            RuleFor(p => p.AgreeWithTOS).Equal(true).WithMessage("Ga akkoord met de algemene voorwaarden");

        }
    }
}
