/*
 * Validates a password-reset request. The token and email are required, and the new password must
 * pass the same strength checks as registration and match its confirmation.
 */
using FluentValidation;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Shared.Models.API.Requests.Validators;

public class ResetPasswordRequestValidator : AbstractValidator<ResetPasswordRequest>
{
    public ResetPasswordRequestValidator()
    {
        RuleFor(p => p.Token).NotEmpty().WithMessage("De wachtwoordvergeten code lijkt niet goed ingevuld; ververs de pagina om het opnieuw te proberen of check of je de URl wel volledig hebt gekopieerd!");
        // Both email checks return the same generic message, so the user cannot tell an empty
        // address from a malformed one.
        RuleFor(p => p.Email)
            .NotEmpty().WithMessage("Er ging iets mis")
            .EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible).WithMessage("Er ging iets mis");

        RuleFor(p => p.NewPassword)
            .NotEmpty().WithMessage("Je hebt geen wachtwoord ingevuld!")
            .MinimumLength(8).WithMessage($"Wachtwoorden moeten minstens {8} tekens hebben")
            .Must(p => p.HasNumber()).WithMessage("Wachtwoorden moeten een getal bevatten")
            .Must(p => p.HasLowerCase()).WithMessage("Wachtwoorden moeten een kleine letter bevatten")
            .Must(p => p.HasUpperCase()).WithMessage("Wachtwoorden moeten een hoofdletter bevatten")
            .Must(p => p.HasNonAlphaNumeric()).WithMessage("Wachtwoorden moeten een speciaal teken bevatten")
            ;
        // Unlike registration, a mismatch is reported on the confirmation field rather than on the
        // password.
        RuleFor(p => p.NewConfirmPassword).Equal(p => p.NewPassword).WithMessage("De wachtwoorden komen niet overeen!");
    }
}
