/*
 * Checks an UpgradeRequest: the camping name, city, postal code, street and phone number must each
 * be non-blank, while the contact and invoice email addresses are checked only for format.
 */
using FluentValidation;

namespace ZenvaVan.Shared.Models.API.Requests.Validators;

public class UpgradeRequestValidator : AbstractValidator<UpgradeRequest>
{
    public UpgradeRequestValidator()
    {
        // Every rule is independent, so a form with several blank fields gets one Dutch message
        // per blank field instead of stopping at the first.
        RuleFor(p => p.CampingName).NotEmpty().WithMessage("Vergeet niet de naam van het park in te vullen");
        RuleFor(p => p.CampingCity).NotEmpty().WithMessage("Vergeet niet de naam van de stad in te vullen");
        RuleFor(p => p.CampingPostalCode).NotEmpty().WithMessage("Vergeet niet de postcode in te vullen");
        RuleFor(p => p.CampingStreet).NotEmpty().WithMessage("Vergeet niet de straatnaam in te vullen");
        RuleFor(p => p.PhoneNumber).NotEmpty().WithMessage("Vergeet niet uw telefoonnummer in te vullen");
        // These two addresses are optional: EmailAddress fails an empty value, so a value is
        // checked only when one is given.
        RuleFor(p => p.EmailContact).EmailAddress().WithMessage("Het ingevulde contact-e-mailadres is ongeldig").When(p => !string.IsNullOrEmpty(p.EmailContact));
        RuleFor(p => p.EmailInvoice).EmailAddress().WithMessage("Het ingevulde facturatie-e-mailadres is ongeldig").When(p => !string.IsNullOrEmpty(p.EmailInvoice));
    }
}
