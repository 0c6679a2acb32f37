/*
 * Wraps a MudTextField for editing one park name. The field starts from InitCampingName, and each
 * edit is reported to the parent together with CampingIndex.
 */
using System.Net.Http.Json;
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;


namespace ZenvaVan.Frontend.Shared.Components;

public class CampingName : ComponentBase
{
    [Parameter]
    public int CampingIndex{ get; set; }

    [Parameter]
    public string InitCampingName { get; set; } = null!;

    [Parameter]
    public EventCallback<(int, string)> CampingNameUpdate { get; set; }
    
    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; } = null!;
    
    /// <summary>
    /// Local copy of the name. It is seeded only once, in OnInitializedAsync, so later changes to
    /// InitCampingName from the parent do not reset the field.
    /// </summary>
    string campingName { get; set; } = null!;
    
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudTextField<string>>(0);
        builder.AddComponentParameter(1, "Label", _localizer["ParkName"].Value);
        builder.AddComponentParameter(2, "Value", campingName);
        builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, OnValueChangeHandler));
        builder.CloseComponent();
    }

    protected override Task OnInitializedAsync()
    {
        campingName = InitCampingName;
        return Task.CompletedTask;
    }

    private async Task OnValueChangeHandler(string newName)
    {
        // The edit is stored before the parent is notified, so the next render shows it. The index
        // lets the parent tell which park was renamed.
        campingName = newName;
        await CampingNameUpdate.InvokeAsync((CampingIndex, campingName));

    }
}
