/*
 * Renders a small form where a visitor enters a phone number and optional availability text, then
 * submits it as a call request. Setting PhoneNumber also recomputes _isDisabled, so the submit
 * button stays disabled while the number is empty. A click runs SendPhoneRequestAsync, which sends
 * a CallRequest through the administration service. On success it shows a toast and clears both
 * fields. An unauthorized response is handed to the session service, while an API error stores its
 * message in _errorMessage, which the render method shows as a warning alert.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using System.Net.Http.Json;
using ZenvaVan.Shared.Translations;
using Microsoft.Extensions.Localization;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class CallRequestForm : ComponentBase
    {
        private string _phoneNumber { get; set; } = string.Empty;
        /// <summary>
        /// The setter keeps the button state in step with the text: "" gives _isDisabled true and
        /// "0612" gives false. A value of only spaces counts as non-empty, so it enables the
        /// button.
        /// </summary>
        public string PhoneNumber 
        { 
            get => _phoneNumber; 
            set
            {
                _phoneNumber = value;
                _isDisabled = String.IsNullOrEmpty(value) ? true : false;
            }
        }
        public string Preference { get; set; } = string.Empty;
        /// <summary>
        /// Starts as true so the button is disabled on first render, before any number has been
        /// typed.
        /// </summary>
        private bool _isDisabled { get; set; } = true;
        [Inject]
        public ISnackbar toastService { get; set; }
        [Inject]
        public IAdministrationService AdministrationService { get; set; }
        [Inject]
        public IUserSessionService sessionService { get; set; }
        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        /// <summary>
        /// While this is empty or whitespace no alert is rendered; only the ApiException branch
        /// fills it.
        /// </summary>
        private string _errorMessage = string.Empty;

        /// <summary>
        /// The sequence numbers are fixed literals per call site because Blazor's diffing matches
        /// frames by them, so reordering or reusing them changes how updates are applied.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudForm>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(form =>
            {
                form.OpenComponent<MudCardContent>(2);
                form.AddComponentParameter(3, "Style", "padding:0");
                form.AddAttribute(4, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenComponent<MudTextField<string>>(5);
                    content.AddComponentParameter(6, "Label", (string)_localizer["PhoneNumber"]);
                    content.AddComponentParameter(7, "Value", PhoneNumber);
                    // Creating the callback with this as receiver makes Blazor re-render this
                    // component after each change, which is how the Disabled value below picks up
                    // the new _isDisabled.
                    content.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<string>(this, value => PhoneNumber = value));
                    content.CloseComponent();
                    content.AddMarkupContent(9, "\n        ");
                    content.OpenComponent<MudTextField<string>>(10);
                    content.AddComponentParameter(11, "Lines", 3);
                    content.AddComponentParameter(12, "Label", (string)_localizer["OptionalAvailability"]);
                    content.AddComponentParameter(13, "Value", Preference);
                    content.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Preference = value));
                    content.CloseComponent();
                }));
                form.CloseComponent();
                form.AddMarkupContent(15, "\n    ");
                form.OpenComponent<MudCardActions>(16);
                form.AddAttribute(17, "ChildContent", (RenderFragment)(actions =>
                {
                    actions.OpenComponent<MudButton>(18);
                    // Because the receiver is this, the component re-renders once the send task
                    // completes, showing either the cleared fields or the error alert.
                    actions.AddComponentParameter(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, SendPhoneRequestAsync));
                    actions.AddComponentParameter(20, "Variant", Variant.Filled);
                    actions.AddComponentParameter(21, "Color", Color.Secondary);
                    actions.AddComponentParameter(22, "Disabled", _isDisabled);
                    actions.AddAttribute(23, "ChildContent", (RenderFragment)(button =>
                    {
                        button.AddContent(24, (string)_localizer["Submit"]);
                    }));
                    actions.CloseComponent();
                }));
                form.CloseComponent();
                // The alert is added inside the form after the actions, so it appears below the
                // button.
                if (!string.IsNullOrWhiteSpace(_errorMessage))
                {
                    form.OpenComponent<MudAlert>(25);
                    form.AddComponentParameter(26, "Severity", Severity.Warning);
                    form.AddAttribute(27, "ChildContent", (RenderFragment)(alert => alert.AddContent(28, _errorMessage)));
                    form.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        public async Task SendPhoneRequestAsync()
        {
            _errorMessage = string.Empty;
            try
            {
                var request = new CallRequest(PhoneNumber, Preference);
                await AdministrationService.SendCallRequestAsync(request);

                toastService.Add(_localizer["CallRequestSendSuccess"], Severity.Normal, null, "");

                // Assigning through the property rather than the field also sets _isDisabled back
                // to true, so the button cannot resend an empty number.
                PhoneNumber = "";
                Preference = "";
            }
            catch (UnauthorizedRequestException)
            {
                // On this path the typed values are kept and no toast is shown.
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (ApiException e)
            {
                // The server message is shown under the button until the next send.
                _errorMessage = e.Response.Message;
            }

        }


    }
}
