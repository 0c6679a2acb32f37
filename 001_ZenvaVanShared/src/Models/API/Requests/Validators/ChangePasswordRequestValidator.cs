/*
 * Validates a password change. The old password must be filled in, the new one must pass the same
 * strength checks used when adding a user, and it must match its confirmation.
 */
using FluentValidation;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class ChangePasswordRequestValidator : AbstractValidator<ChangePasswordRequest>
    {
        public ChangePasswordRequestValidator()
        {
            RuleFor(p => p.OldPassword)
                .NotEmpty().WithMessage("Vergeet niet uw oude wachtwoord in te vullen")
                ;

            RuleFor(p => p.NewPassword)
                .NotEmpty().WithMessage("Vergeet niet een nieuw wachtwoord in te vullen")
                .MinimumLength(8).WithMessage($"Nieuw wachtwoorden moeten minstens {8} tekens hebben")
                .Must(p => p.HasNumber()).WithMessage("Nieuw wachtwoorden moeten een getal bevatten")
                .Must(p => p.HasLowerCase()).WithMessage("Nieuw wachtwoorden moeten een kleine letter bevatten")
                .Must(p => p.HasUpperCase()).WithMessage("Nieuw wachtwoorden moeten een hoofdletter bevatten")
                .Must(p => p.HasNonAlphaNumeric()).WithMessage("Nieuw wachtwoorden moeten een speciaal teken bevatten");

            // This is a second, separate rule on NewPassword, so a mismatch with
            // ConfirmNewPassword is still reported when the strength chain already fails. Equal
            // compares the strings case-sensitively, so "Abc" and "abc" differ.
            RuleFor(p => p.NewPassword)
                .Equal(p => p.ConfirmNewPassword)
                .WithMessage("De beide wachtwoorden komen niet overeen");
        }
    }
}
