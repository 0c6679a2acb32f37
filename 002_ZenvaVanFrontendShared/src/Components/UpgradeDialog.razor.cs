/*
 * Code-behind for a MudBlazor dialog that collects lot counts into an UpgradeRequest, shows the
 * fees derived from them and sends the request. On start it loads the current organisation, copies
 * its name into the request, computes the fees and the discount flag, and works out the pay and
 * cancel dates. The lot-count setters recompute the fees, and the two confirmation setters
 * recompute whether confirming is disabled.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Extensions;
using ZenvaVan.Shared.Models.API.Responses;
using ZenvaVan.Shared.Models.Mappings;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZalneVio.Blazor.Shared.Models;
using ZalneVio.Blazor.Shared.Services.Interfaces;
using System.Net.Http.Json;
using System.Text.Json;

namespace ZenvaVan.Frontend.Shared.Components
{
    public partial class UpgradeDialog : ComponentBase
    {
        [CascadingParameter] private MudDialogInstance MudDialog { get; set; }

        [Inject]
        public ISnackbar toastService { get; set; }

        [Inject] 
        public IUserSessionService sessionService { get; set; }

        [Inject]
        public IAdministrationService AdministrationService { get; set; }

        [Inject]
        public IBrowserService BrowserService { get; set; }

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        /// <summary>
        /// Each lot-count setter writes straight into model and recomputes the fees, so UI bindings
        /// keep maandfee and Lumpsum current.
        /// </summary>
        public int NumberOfLotsAnnual { get { return model.NumberOfLotsAnnual; } set { model.NumberOfLotsAnnual = value; DeterminesFees(); } }
        public int NumberOfLotsCamping { get { return model.NumberOfLotsCamping; } set { model.NumberOfLotsCamping = value; DeterminesFees(); } }
        public int NumberOfLotsRental { get { return model.NumberOfLotsRental; } set { model.NumberOfLotsRental = value; DeterminesFees(); } }

        private bool _confirmVastBedrag { get; set; } = false;
        /// <summary>
        /// Both confirmation flags go through ReloadConfirmDisabled, so ConfirmIsDisabled becomes
        /// false only while both are true.
        /// </summary>
        public bool ConfirmVastBedrag { get { return _confirmVastBedrag; } set { _confirmVastBedrag = value; ReloadConfirmDisabled(); } }
        public bool DiscountAvailable { get; set; } = false;

        private bool _confirmMaandFee { get; set; } = false;
        public bool ConfirmMaandFee { get { return _confirmMaandFee; } set { _confirmMaandFee = value; ReloadConfirmDisabled(); } }
        public bool ConfirmIsDisabled {  get; set; } = true;

        private string _errorMessage = string.Empty;
        public UpgradeRequest model { get; set; } = new UpgradeRequest();

        private DateTime EndOfDiscount { get; set; } = new DateTime(2024, 1, 1, 0, 0, 0);
        public DateTime FirstPayDate { get; set; }
        public DateTime LastCancelDate { get; set; }

        public double maandfee {get;set;}
        public double Lumpsum {get;set;}
        public double LumpsumDiscount {get;set;}

        public bool isBusy {  get; set; } = false;
        private PlainOrganisation organisation { get; set; }
        void DeterminesFees()
        {
            // The monthly fee is 25 plus the floored sum of rental lots times 0.17 and camping
            // lots times 0.08, and annual lots add nothing. For example, 10 rental and 50 camping
            // lots give 25 + floor(1.7 + 4.0) = 30.
            maandfee = 25 + Math.Floor((NumberOfLotsRental*(0.17)) + (NumberOfLotsCamping*(0.08)));
            int aantal= NumberOfLotsAnnual + NumberOfLotsCamping + NumberOfLotsRental;
            // The lump sum counts all lots in whole hundreds. For example, 250 lots give
            // floor(2.5) = 2, so 2 * (150 + 2 * 50) = 500, and any count under 100 gives 300.
            Lumpsum =2*(150 + Math.Floor(aantal /100f) * (50));
            StateHasChanged();
         }
        void ReloadConfirmDisabled()
        {
            if(ConfirmMaandFee == true && ConfirmVastBedrag == true)
            {
                ConfirmIsDisabled = false;
            }
            else
            {
                ConfirmIsDisabled = true;
            }
        }
        private BrowserInfo browserInfo { get; set; } = new();
        async Task Submit()
        {
            _errorMessage = string.Empty;
            try
            {
                // Exceptions other than the two caught below propagate out of Submit. On success,
                // a localized toast is shown and the dialog closes with Ok(true).
                await AdministrationService.SendUpgradeRequestAsync(model);
                toastService.Add(_localizer["UpgradeRequestSent"]);
                MudDialog.Close(DialogResult.Ok(true));
            }
            catch (UnauthorizedRequestException)
            {
                await sessionService.HandleUnauthenticatedRequestAsync();
            }
            catch (ApiException e)
            {
                // The API message goes into _errorMessage, which is cleared at the start of each
                // attempt, and the dialog stays open.
                _errorMessage = e.Response.Message;
            }
        }
        void Cancel() => MudDialog.Cancel();
        protected override async Task OnInitializedAsync()
        {
            isBusy = true;
            organisation = await AdministrationService.GetCurrentOrganisationInfoAsync();
            model.CampingName = organisation.Name;
            // The fees are computed here from model's initial lot counts, because the setters have
            // not run yet.
            DeterminesFees();

            if (DateTime.Now<EndOfDiscount)
            {
                DiscountAvailable = true;
            }
            // Traced for the 15th of a month: adding a month gives the 15th of the next month, and
            // subtracting 14 days gives its 1st. LastCancelDate subtracts 15 days instead, giving
            // the last day of the current month.
            FirstPayDate = DateTime.Today.AddMonths(1).AddDays(-(DateTime.Today.Day) + 1);
            LastCancelDate = DateTime.Today.AddMonths(1).AddDays(-(DateTime.Today.Day));
            browserInfo = await BrowserService.GetBrowserInfoAsync();
            isBusy = false;
        }
    }
}
