/*
 * Checks login input before it is used: a non-empty, well-formed email address and a non-empty
 * password.
 */
using FluentValidation;
using ZenvaVan.Shared.Models.Authentication.Requests;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class LoginRequestValidator : AbstractValidator<LoginRequest>
    {
        public LoginRequestValidator()
        {
            // Each WithMessage applies to the check just before it, so a missing address and a
            // malformed one get different messages.
            RuleFor(p => p.Email).NotEmpty().WithMessage("Vergeet je e-mailadres niet").EmailAddress().WithMessage("Het ingevulde e-mailadres lijkt incorrect");
            RuleFor(p => p.Password).NotEmpty().WithMessage("Je hebt geen wachtwoord ingevuld!");
        }
    }
}
