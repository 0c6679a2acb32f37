/*
 * Requires only that an UpdateOrganisationRequest has a Name that is not null, empty or
 * whitespace.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators;

public class UpdateOrganisationRequestValidator : AbstractValidator<UpdateOrganisationRequest>
{
    public UpdateOrganisationRequestValidator()
    {
        RuleFor(p => p.Name).NotEmpty().WithMessage("Vergeet niet een naam in te vullen voor de organisatie");
        
        // No other requirements
    }
}
