/*
 * Shows one hotspot group as an expansion panel holding its name, its marker icon setting, and
 * delete and edit buttons, or a skeleton placeholder while no group has been supplied. Each button
 * opens a MudBlazor dialog with the group as its parameter. When that dialog is not canceled, the
 * component invokes the parent's reload callbacks for hotspots and groups so the lists reflect the
 * change. Labels come from the administrative localizer, while the group name is shown from its
 * Dutch translation.
 */
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.Mappings;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class HotspotGroupPanelItem : ComponentBase
    {
        private UpdateHotspotGroupRequest _model = new();
        private string _errorMessage = string.Empty;
        private bool _isBusy = false;


        [Parameter]
        public PlainHotspotGroupExpanded _hotspotGroup { get; set; } = null!;

        [Inject]
        public IHotspotService hotspotService { get; set; } = null!;

        [Inject]
        public NavigationManager Navigation { get; set; } = null!;

        [Inject]
        public IUserSessionService sessionService { get; set; } = null!;

        [Inject]
        public ISnackbar toastService { get; set; } = null!;

        [Inject]
        public IDialogService DialogService { get; set; } = null!;

        [Parameter]
        public Action WhenDone { get; set; } = null!;

        /// <summary>
        /// Parent-supplied reload callbacks; an EventCallback the parent never sets does nothing
        /// when invoked, so a parent may omit either one.
        /// </summary>
        [Parameter]
        public EventCallback ReloadHotspotGroups { get; set; } = default!;
        [Parameter]
        public EventCallback ReloadHotspots { get; set; } = default!;

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;

        private async Task HandleDeleteAsync(PlainHotspotGroupExpanded hotspotGroup)
        {
            // The key has to match the dialog's parameter name, because DialogParameters are
            // handed to the dialog by name.
            var dialogParameters = new DialogParameters { { "HotspotGroup", hotspotGroup } };

            var dialogOptions = new DialogOptions
            {
                FullWidth = true,
                MaxWidth = MaxWidth.Medium
            };

            // Awaiting Result suspends this handler until the dialog closes; the localized
            // DeleteHotspotGroup text is passed as the dialog title.
            var result = await DialogService.Show<DeleteHotspotGroupDialog>(_localizer["DeleteHotspotGroup"], dialogParameters, dialogOptions).Result;
            if (!result.Canceled)
            {
                // Hotspots are reloaded before groups here, the reverse of the edit path, and both
                // reloads run only after a dialog that was not canceled.
                await ReloadHotspots.InvokeAsync();
                await ReloadHotspotGroups.InvokeAsync();
            }
            // This runs whether or not the dialog was canceled, so the panel re-renders after
            // every dialog.
            StateHasChanged();
        }

        private async Task HandleEditAsync(PlainHotspotGroupExpanded hotspotGroup)
        {
            var dialogParameters = new DialogParameters { { "HotspotGroup", hotspotGroup} };

            // NoHeader hides the dialog's title bar, which the delete dialog's options leave
            // shown.
            var dialogOptions = new DialogOptions
            {
                FullWidth = true,
                MaxWidth = MaxWidth.Medium,
                NoHeader = true
            };

            var result = await DialogService.Show<EditHotspotGroupDialog>(_localizer["UpdateHotspotGroup"], dialogParameters, dialogOptions).Result;
            if (!result.Canceled)
            {
                await ReloadHotspotGroups.InvokeAsync();
                await ReloadHotspots.InvokeAsync();

            }
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null group renders a panel titled "..." with a text skeleton and a rectangle
            // skeleton. It returns before any member of the group is read, since reading
            // NameTranslation on null would throw.
            if (_hotspotGroup == null)
            {
                builder.OpenComponent<MudExpansionPanel>(0);
                builder.AddComponentParameter(1, "Text", "...");
                builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(loadingBuilder =>
                {
                    loadingBuilder.OpenComponent<MudSkeleton>(3);
                    loadingBuilder.AddComponentParameter(4, "SkeletonType", SkeletonType.Text);
                    loadingBuilder.CloseComponent();
                    loadingBuilder.AddMarkupContent(5, "\n        ");
                    loadingBuilder.OpenComponent<MudSkeleton>(6);
                    loadingBuilder.AddComponentParameter(7, "SkeletonType", SkeletonType.Rectangle);
                    loadingBuilder.CloseComponent();
                }));
                builder.CloseComponent();
                return;
            }

            // Sequence numbers continue from the placeholder branch at 8 onward, so each source
            // position keeps a distinct fixed number, including inside the nested fragments.
            // Blazor's diffing relies on these numbers to match elements between renders.
            builder.OpenComponent<MudExpansionPanel>(8);
            builder.AddComponentParameter(9, "Text", _hotspotGroup.NameTranslation.DutchText);
            builder.AddComponentParameter(10, "ChildContent", (RenderFragment)(panelBuilder =>
            {
                panelBuilder.OpenComponent<MudText>(11);
                panelBuilder.AddComponentParameter(12, "ChildContent", (RenderFragment)(nameBuilder =>
                {
                    nameBuilder.AddMarkupContent(13, "<b>Naam:</b> ");
                    nameBuilder.AddContent(14, _hotspotGroup.NameTranslation.DutchText);
                }));
                panelBuilder.CloseComponent();
                panelBuilder.AddMarkupContent(15, "\n        ");

                panelBuilder.OpenComponent<MudPaper>(16);
                panelBuilder.AddComponentParameter(17, "Class", "d-flex align-start flex-grow-1 gap-5 mt-2");
                panelBuilder.AddComponentParameter(18, "Elevation", 0);
                panelBuilder.AddComponentParameter(19, "ChildContent", (RenderFragment)(iconBuilder =>
                {
                    iconBuilder.OpenComponent<MudText>(20);
                    iconBuilder.AddComponentParameter(21, "ChildContent", (RenderFragment)(labelBuilder =>
                    {
                        labelBuilder.OpenElement(22, "b");
                        labelBuilder.AddContent(23, _localizer["StandardMarkerIcon"].Value);
                        labelBuilder.AddContent(24, ":");
                        labelBuilder.CloseElement();
                    }));
                    iconBuilder.CloseComponent();

                    // For a group using the default icon, the name is looked up by reflection as a
                    // static field of Icons.Material.Filled, whose string value MudIcon takes as
                    // its Icon. A blank name falls back to LocationOn, and a name with no matching
                    // field passes a null Icon.
                    if (_hotspotGroup.UsesDefaultIcon)
                    {
                        var iconName = string.IsNullOrWhiteSpace(_hotspotGroup.MarkerIconName) ? "LocationOn" : _hotspotGroup.MarkerIconName;
                        iconBuilder.OpenComponent<MudIcon>(25);
                        iconBuilder.AddComponentParameter(26, "Icon", typeof(Icons.Material.Filled).GetField(iconName)?.GetValue(null) as string);
                        iconBuilder.CloseComponent();
                        // Ending the fragment here means the NotSet text is rendered only for
                        // groups that don't use the default icon.
                        return;
                    }

                    iconBuilder.OpenComponent<MudText>(27);
                    iconBuilder.AddComponentParameter(28, "ChildContent", (RenderFragment)(notSetBuilder =>
                    {
                        notSetBuilder.AddContent(29, _localizer["NotSet"].Value);
                    }));
                    iconBuilder.CloseComponent();
                }));
                panelBuilder.CloseComponent();
                panelBuilder.AddMarkupContent(30, "\n        ");

                panelBuilder.OpenComponent<MudPaper>(31);
                panelBuilder.AddComponentParameter(32, "Class", "d-flex align-start flex-grow-1 gap-10 mt-2");
                panelBuilder.AddComponentParameter(33, "Elevation", 0);
                panelBuilder.AddComponentParameter(34, "ChildContent", (RenderFragment)(buttonsBuilder =>
                {
                    buttonsBuilder.OpenComponent<MudTooltip>(35);
                    buttonsBuilder.AddComponentParameter(36, "Text", _localizer["DeleteHotspotGroup"].Value);
                    buttonsBuilder.AddComponentParameter(37, "ChildContent", (RenderFragment)(deleteBuilder =>
                    {
                        deleteBuilder.OpenComponent<MudIconButton>(38);
                        deleteBuilder.AddComponentParameter(39, "Icon", Icons.Material.Filled.Delete);
                        // The lambda reads _hotspotGroup when the button is clicked, not when the
                        // panel was rendered, so the dialog gets whatever group the parameter
                        // holds at that moment.
                        deleteBuilder.AddComponentParameter(40, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await HandleDeleteAsync(_hotspotGroup)));
                        // Both buttons take their Disabled state from the same _isBusy field.
                        deleteBuilder.AddComponentParameter(41, "Disabled", _isBusy);
                        deleteBuilder.CloseComponent();
                    }));
                    buttonsBuilder.CloseComponent();
                    buttonsBuilder.AddMarkupContent(42, "\n            ");

                    buttonsBuilder.OpenComponent<MudTooltip>(43);
                    buttonsBuilder.AddComponentParameter(44, "Text", _localizer["UpdateHotspotGroup"].Value);
                    buttonsBuilder.AddComponentParameter(45, "ChildContent", (RenderFragment)(editBuilder =>
                    {
                        editBuilder.OpenComponent<MudIconButton>(46);
                        editBuilder.AddComponentParameter(47, "Icon", Icons.Material.Filled.Edit);
                        editBuilder.AddComponentParameter(48, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await HandleEditAsync(_hotspotGroup)));
                        editBuilder.AddComponentParameter(49, "Disabled", _isBusy);
                        editBuilder.CloseComponent();
                    }));
                    buttonsBuilder.CloseComponent();
                }));
                panelBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
