/*
 * Requires a non-empty name when an organisation is created, and returns a Dutch message if it is
 * missing.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators
{
    public class CreateOrganisationRequestValidator : AbstractValidator<CreateOrganisationRequest>
    {
        public CreateOrganisationRequestValidator()
        {
            RuleFor(p => p.Name).NotEmpty().WithMessage("Vergeet de naam van de organisatie niet");
        }
    }
}
