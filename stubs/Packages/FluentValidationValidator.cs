// Stand-in for the package Blazored.FluentValidation (not served by a registry): the
// FluentValidationValidator component, with only what the code uses.
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace Blazored.FluentValidation;

/// <summary>
/// Validates the cascading EditForm's model with the FluentValidation validator for its type (one
/// registered as IValidator&lt;T&gt;, else one found in the model's assembly) and puts its messages
/// into the EditContext. A model without a validator is left valid.
/// </summary>
public class FluentValidationValidator : ComponentBase, IDisposable
{
    [CascadingParameter] private EditContext? CurrentEditContext { get; set; }
    [Inject] private IServiceProvider ServiceProvider { get; set; } = default!;

    private ValidationMessageStore? _messages;
    private EditContext? _subscribed;

    protected override void OnParametersSet()
    {
        if (CurrentEditContext == null)
            throw new InvalidOperationException($"{nameof(FluentValidationValidator)} needs a cascading EditContext (place it inside an EditForm).");
        if (ReferenceEquals(CurrentEditContext, _subscribed))
            return;
        Dispose();
        _subscribed = CurrentEditContext;
        _messages = new ValidationMessageStore(CurrentEditContext);
        CurrentEditContext.OnValidationRequested += ValidateModel;
        CurrentEditContext.OnFieldChanged += ValidateField;
    }

    private void ValidateModel(object? sender, ValidationRequestedEventArgs e)
    {
        _messages!.Clear();
        foreach (var error in Validate())
            _messages.Add(_subscribed!.Field(error.PropertyName), error.ErrorMessage);
        _subscribed!.NotifyValidationStateChanged();
    }

    private void ValidateField(object? sender, FieldChangedEventArgs e)
    {
        var field = e.FieldIdentifier;
        _messages!.Clear(field);
        foreach (var error in Validate().Where(error => error.PropertyName == field.FieldName))
            _messages.Add(field, error.ErrorMessage);
        _subscribed!.NotifyValidationStateChanged();
    }

    private IEnumerable<global::FluentValidation.Results.ValidationFailure> Validate()
    {
        var model = _subscribed!.Model;
        var validator = FindValidator(model.GetType());
        return validator == null ? [] : validator.Validate(new ValidationContext<object>(model)).Errors;
    }

    private IValidator? FindValidator(Type modelType)
    {
        var validatorType = typeof(IValidator<>).MakeGenericType(modelType);
        if (ServiceProvider.GetService(validatorType) is IValidator registered)
            return registered;
        var found = modelType.Assembly.GetTypes().FirstOrDefault(t =>
            !t.IsAbstract && validatorType.IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
        return found == null ? null : (IValidator)Activator.CreateInstance(found)!;
    }

    public void Dispose()
    {
        if (_subscribed == null)
            return;
        _subscribed.OnValidationRequested -= ValidateModel;
        _subscribed.OnFieldChanged -= ValidateField;
        _messages?.Clear();
        _subscribed = null;
    }
}
