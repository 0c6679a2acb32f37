/*
 * Shows one flag button per supported culture inside a MudBlazor dialog and hands the chosen
 * culture's name back to whoever opened the dialog, or a cancel result if Cancel is pressed. On
 * initialization it asks the session service for the current language. Until that lookup finishes
 * every language button is disabled; afterwards only the current culture's button is. The result
 * reaches the caller solely through the cascaded dialog instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using ZenvaVan.Shared;
using ZenvaVan.Shared.Translations;
using Microsoft.Extensions.Localization;
using System.Globalization;
using ZenvaVan.Frontend.Shared.Services.Interfaces;
using ZalneVio.Shared.Extensions;

namespace ZenvaVan.Frontend.Shared.Components;

public class LanguagePickerDialog : ComponentBase
{
	#region Injections and Parameters
	/// <summary>
	/// since we are using the "show" method to create a Dialog in HomePage.razor.cs "Open Dialog" Method
	/// we have to use the DialogReference to pass values back to calling component.
	/// </summary>
	[CascadingParameter]
	MudDialogInstance MudDialog { get; set; }
    [Inject]
    public IUserSessionService sessionService { get; set; }

    [Inject]
    public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

	/// <summary>
	/// Set around the session lookup in OnInitializedAsync; Blazor renders once when that await
	/// yields, so during that first render every language button is disabled.
	/// </summary>
	bool _isBusy { get; set; }

	public CultureInfo currentCulture { get; set; }


	#endregion

	void Cancel() => MudDialog.Close(DialogResult.Cancel());

	/// <summary>
	/// Closes the dialog with an Ok result whose data is the culture's name, so a culture named
	/// "en-US" yields the string "en-US"; nothing is awaited, and the caller reads the name from
	/// the dialog result.
	/// </summary>
	public void UpdateLanguageAsync(CultureInfo culture)
	{
        MudDialog.Close(DialogResult.Ok(culture.Name));
	}

    protected override async Task OnInitializedAsync()
    {
		_isBusy = true;
		currentCulture = await sessionService.GetCurrentLanguageAsync();
        _isBusy = false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddAttribute(1, "DialogContent", (RenderFragment)(content =>
        {
            // Sequence numbers inside the loop repeat for every culture because they mark the
            // source position, not the iteration, so the renderer matches buttons by their order.
            foreach (var culture in ApiSharedConstants.supportedCultures)
            {
                content.OpenComponent<MudButton>(2);
                // The lambda captures the foreach variable, which is fresh on each iteration, so
                // each button reports its own culture.
                content.AddAttribute(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UpdateLanguageAsync(culture)));
                // Compared by name: the session service returns a new CultureInfo instance.
                content.AddAttribute(4, "Disabled", _isBusy || currentCulture?.Name == culture.Name);
                content.AddAttribute(5, "ChildContent", (RenderFragment)(button =>
                {
                    button.OpenComponent<MudImage>(6);
                    // If the extension returns "en" for a culture, the image path becomes
                    // "flags/en.png".
                    button.AddAttribute(7, "Src", "flags/" + culture.GetTwoLetterLanguageName() + ".png");
                    button.CloseComponent();
                }));
                content.CloseComponent();
            }
        }));
        builder.AddAttribute(8, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<MudButton>(9);
            actions.AddAttribute(10, "Color", Color.Primary);
            actions.AddAttribute(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            actions.AddAttribute(12, "ChildContent", (RenderFragment)(button =>
            {
                button.AddContent(13, _localizer["Cancel"].Value);
            }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
