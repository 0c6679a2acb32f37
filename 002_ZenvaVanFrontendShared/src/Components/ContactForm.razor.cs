/*
 * Renders a contact panel with an email link, a phone link and an embedded CallRequestForm. IsDemo
 * selects one of two layouts. In demo mode the panel adds a heading, welcome text and a divider,
 * then uses the demo address and splits the two grid items into halves on large screens. Otherwise
 * it uses the contact address at full width. Both branches delegate the grid to BuildGrid, passing
 * the panel's child-content builder so the grid frames land inside the panel.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using MudBlazor;
using ZenvaVan.Shared.Translations;

namespace ZenvaVan.Frontend.Shared.Components
{
    public class ContactForm : ComponentBase
    {
        /// <summary>
        /// Raw SVG path markup passed as the Icon parameter of MudIconButton below.
        /// </summary>
        private const string EmailIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M20 4H4c-1.1 0-1.99.9-1.99 2L2 18c0 1.1.9 2 2 2h16c1.1 0 2-.9 2-2V6c0-1.1-.9-2-2-2zm0 4l-8 5-8-5V6l8 5 8-5v2z\"/>";
        private const string PhoneIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M6.62 10.79c1.44 2.83 3.76 5.14 6.59 6.59l2.2-2.2c.27-.27.67-.36 1.02-.24 1.12.37 2.33.57 3.57.57.55 0 1 .45 1 1V20c0 .55-.45 1-1 1-9.39 0-17-7.61-17-17 0-.55.45-1 1-1h3.5c.55 0 1 .45 1 1 0 1.25.2 2.45.57 3.57.11.35.03.74-.25 1.02l-2.2 2.2z\"/>";
        /// <summary>
        /// BuildGrid receives one of these two addresses depending on IsDemo and uses it both in
        /// the mailto href and as the visible link text.
        /// </summary>
        private const string DemoEmail = "demo@company.example";
        private const string ContactEmail = "info@company.example";
        /// <summary>
        /// The dialable href and the displayed text are separate constants, so changing the number
        /// means editing both.
        /// </summary>
        private const string PhoneLink = "tel:+31000000000";
        private const string PhoneText = "+31 000 000 000";

        [Inject]
        public IStringLocalizer<AdministrativeTexts> _localizer { get; set; }

        /// <summary>
        /// Chooses the layout in BuildRenderTree; the phone link and call request form are the same
        /// in both cases.
        /// </summary>
        [Parameter]
        public bool IsDemo { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudPaper>(0);
            builder.AddComponentParameter(1, "Elevation", 0);
            builder.AddComponentParameter(2, "Class", "ml-5 mr-5");
            // The two branches attach ChildContent under different sequence numbers, 3 and 17, so
            // the diff treats the demo and non-demo content as distinct frames when IsDemo
            // changes.
            if (IsDemo)
            {
                builder.AddAttribute(3, "ChildContent", (RenderFragment)(paper =>
                {
                    paper.OpenComponent<MudText>(4);
                    paper.AddComponentParameter(5, "Class", "mb-4");
                    paper.AddComponentParameter(6, "Typo", Typo.h5);
                    paper.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddContent(8, "KavelRoute demo")));
                    paper.CloseComponent();
                    paper.AddMarkupContent(9, "\n    ");
                    paper.OpenComponent<MudText>(10);
                    paper.AddAttribute(11, "ChildContent", (RenderFragment)(text => text.AddContent(12, (string)_localizer["DemoWelcomeText"])));
                    paper.CloseComponent();
                    paper.AddMarkupContent(13, "\n\n    ");
                    paper.OpenComponent<MudDivider>(14);
                    paper.AddComponentParameter(15, "Class", "mt-5 mb-5");
                    paper.CloseComponent();
                    paper.AddMarkupContent(16, "\n    ");
                    // Passing true here adds the lg breakpoint, so in demo mode the contact and
                    // call-request blocks sit side by side on large screens.
                    BuildGrid(paper, DemoEmail, true);
                }));
            }
            else
            {
                builder.AddAttribute(17, "ChildContent", (RenderFragment)(paper => BuildGrid(paper, ContactEmail, false)));
            }
            builder.CloseComponent();
        }

        /// <summary>
        /// Writes a two-item grid into the given builder: the first item holds the localized
        /// contact text with mail and phone links, the second the call request heading, description
        /// and form.
        /// </summary>
        private void BuildGrid(RenderTreeBuilder builder, string email, bool halfWidth)
        {
            builder.OpenComponent<MudGrid>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<MudItem>(2);
                grid.AddComponentParameter(3, "xs", 12);
                // Without lg each item keeps xs 12 at every width, stacking the two blocks
                // vertically.
                if (halfWidth)
                {
                    grid.AddComponentParameter(4, "lg", 6);
                }
                grid.AddAttribute(5, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudText>(6);
                    item.AddComponentParameter(7, "Class", "mb-4");
                    item.AddComponentParameter(8, "Typo", Typo.h5);
                    item.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddContent(10, (string)_localizer["Contact"])));
                    item.CloseComponent();
                    item.AddMarkupContent(11, "\n        ");
                    item.AddContent(12, (string)_localizer["ContactDescription"]);
                    item.AddMarkupContent(13, "<br>\n        ");
                    item.OpenComponent<MudLink>(14);
                    // The address is prefixed with the mailto scheme so the link opens a mail
                    // client.
                    item.AddComponentParameter(15, "Href", "mailto:" + email);
                    item.AddAttribute(16, "ChildContent", (RenderFragment)(link =>
                    {
                        link.OpenComponent<MudIconButton>(17);
                        link.AddComponentParameter(18, "Icon", EmailIcon);
                        link.AddComponentParameter(19, "aria-label", _localizer["EmailUs"]);
                        link.CloseComponent();
                        link.AddContent(20, email);
                    }));
                    item.CloseComponent();
                    item.AddMarkupContent(21, "\n        <br>\n        ");
                    item.OpenComponent<MudLink>(22);
                    item.AddComponentParameter(23, "Href", PhoneLink);
                    item.AddAttribute(24, "ChildContent", (RenderFragment)(link =>
                    {
                        link.OpenComponent<MudIconButton>(25);
                        link.AddComponentParameter(26, "Icon", PhoneIcon);
                        link.AddComponentParameter(27, "aria-label", _localizer["CallUs"]);
                        link.CloseComponent();
                        link.AddContent(28, PhoneText);
                    }));
                    item.CloseComponent();
                }));
                grid.CloseComponent();
                grid.AddMarkupContent(29, "\n\n    ");
                grid.OpenComponent<MudItem>(30);
                grid.AddComponentParameter(31, "xs", 12);
                if (halfWidth)
                {
                    grid.AddComponentParameter(32, "lg", 6);
                }
                grid.AddAttribute(33, "ChildContent", (RenderFragment)(item =>
                {
                    item.OpenComponent<MudText>(34);
                    item.AddComponentParameter(35, "Typo", Typo.h6);
                    item.AddAttribute(36, "ChildContent", (RenderFragment)(text => text.AddContent(37, (string)_localizer["CallRequest"])));
                    item.CloseComponent();
                    item.AddMarkupContent(38, "\n        ");
                    item.AddContent(39, (string)_localizer["CallRequestDescription"]);
                    item.AddMarkupContent(40, "\n        ");
                    // No parameters are passed; CallRequestForm gets its services by injection and
                    // manages its own state.
                    item.OpenComponent<CallRequestForm>(41);
                    item.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
