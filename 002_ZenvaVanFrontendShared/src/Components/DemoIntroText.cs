/*
 * Renders a centred h5 heading followed by the localized demo welcome text, the same pair
 * ContactForm shows at the top of its demo layout.
 */
using ZenvaVan.Shared.Translations;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class DemoIntroText : ComponentBase
    {
        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudText>(0);
            builder.AddComponentParameter(1, "Class", "mb-4");
            builder.AddComponentParameter(2, "Align", Align.Center);
            builder.AddComponentParameter(3, "Typo", Typo.h5);
            // The heading is a fixed literal, while the paragraph below comes from the localizer,
            // so only the paragraph changes with the culture.
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, "KavelRoute demo")));
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\n");
            builder.OpenComponent<MudText>(7);
            builder.AddAttribute(8, "ChildContent", (RenderFragment)(text => text.AddContent(9, (string)_localizer["DemoWelcomeText"])));
            builder.CloseComponent();
        }
    }
}
