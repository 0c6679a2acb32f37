/*
 * Rejects a call request whose phone number is null, empty or whitespace, and checks nothing else.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class CallRequestValidator : AbstractValidator<CallRequest>
    {
        public CallRequestValidator()
        {
            RuleFor(p => p.PhoneNumber).NotEmpty().WithMessage("Vergeet uw telefoonnummer niet");
        }
    }
}
