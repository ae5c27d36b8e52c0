/*
 * Renders a list of items as a MudBlazor MudTimeline, laid out vertically or horizontally
 * according to Orientation. OnInitialized checks the items once and throws if an item mixes custom
 * content or a custom icon with the matching built-in fields. Each item becomes a filled
 * MudTimelineItem. Its dot is a custom icon, a badge around the status icon, or the plain status
 * icon. Its body is either custom content or a status row followed by a title and a description. A
 * stylesheet rendered after the timeline supplies the bb-timeline-* classes that the markup uses
 * and resizes MudBlazor's dots and badges inside the container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace BusinessBuilderClients.Shared.Components.Timeline
{
    public class BusinessBuilderTimeline : ComponentBase
    {
        /// <summary>
        /// Position and orientation both come from Orientation, so a vertical timeline puts items
        /// on the Right and a horizontal one at Start.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "bb-timeline-container");
            __builder.OpenComponent<global::MudBlazor.MudTimeline>(2);
            __builder.AddAttribute(3, "TimelinePosition", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.TimelinePosition>(GetTimelinePosition()));
            __builder.AddAttribute(4, "TimelineOrientation", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.TimelineOrientation>(GetTimelineOrientation()));
            __builder.AddAttribute(5, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                // Items render in list order, and an empty list gives a timeline with no items.
                foreach (var item in Items)
                {
                    __builder2.OpenComponent<global::MudBlazor.MudTimelineItem>(6);
                    __builder2.AddAttribute(7, "Variant", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Variant>(global::MudBlazor.Variant.Filled));
                    // StatusSize is mapped to MudBlazor's Size. The dot's background comes from
                    // StatusBadgeColor as inline style, so the color string must be valid CSS.
                    __builder2.AddAttribute(8, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Size>(GetTimelineIconSize(item.StatusSize)));
                    __builder2.AddAttribute(9, "DotStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("background-color: " + item.StatusBadgeColor));
                    __builder2.AddAttribute(10, "ItemDot", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        // The dot is chosen in priority order: CustomIcon if set, else a badge
                        // when StatusBadge is non-empty, else the small StatusIcon alone.
                        // OnInitialized rejects items that set both CustomIcon and StatusIcon, so
                        // the first branch never hides a StatusIcon.
                        if (item.CustomIcon != null)
                        {
                            __builder3.AddContent(11, item.CustomIcon);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(item.StatusBadge))
                            {
                                __builder3.OpenComponent<global::MudBlazor.MudBadge>(12);
                                __builder3.AddAttribute(13, "Content", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<object>(item.StatusBadge));
                                // Overlap is true only for the Small size, so medium and large
                                // dots get a badge without overlap.
                                __builder3.AddAttribute(14, "Overlap", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(item.StatusSize == BusinessBuilderTimelineIconSize.Small));
                                // StatusBadge is parsed as an integer, so it must hold a number. A
                                // value above 9, such as "12", gets
                                // bb-timeline-badge-large-number, which the stylesheet uses to
                                // narrow the badge's left padding. The value "9" gets no extra
                                // class.
                                __builder3.AddAttribute(15, "Class", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(int.Parse(item.StatusBadge) > 9 ? "bb-timeline-badge-large-number" : string.Empty));
                                __builder3.AddAttribute(16, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                    __builder4.OpenComponent<global::MudBlazor.MudIcon>(17);
                                    __builder4.AddAttribute(18, "Icon", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(item.StatusIcon));
                                    __builder4.AddAttribute(19, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Size>(global::MudBlazor.Size.Small));
                                    __builder4.CloseComponent();
                                }
                                ));
                                __builder3.CloseComponent();
                            }
                            else
                            {
                                __builder3.OpenComponent<global::MudBlazor.MudIcon>(20);
                                __builder3.AddAttribute(21, "Icon", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(item.StatusIcon));
                                __builder3.AddAttribute(22, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::MudBlazor.Size>(global::MudBlazor.Size.Small));
                                __builder3.CloseComponent();
                            }
                        }
                    }
                    ));
                    __builder2.AddAttribute(23, "ItemContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        // CustomContent replaces the whole body. Otherwise Status, StatusSubtext,
                        // Title and Description fill the div built below.
                        if (item.CustomContent != null)
                        {
                            __builder3.AddContent(24, item.CustomContent);
                        }
                        else
                        {
                            __builder3.OpenElement(25, "div");
                            // The class suffix is the enum name in lower case, so Horizontal gives
                            // bb-timeline-item-horizontal. The stylesheet defines only the
                            // vertical and horizontal variants.
                            __builder3.AddAttribute(26, "class", "bb-timeline-item-" + Orientation.ToString().ToLower());
                            __builder3.OpenElement(27, "div");
                            __builder3.AddAttribute(28, "class", "bb-timeline-status-row");
                            __builder3.OpenComponent<global::MudBlazor.MudText>(29);
                            __builder3.AddAttribute(30, "class", "bb-timeline-status");
                            // The status and its subtext share StatusTextColor through inline
                            // style.
                            __builder3.AddAttribute(31, "Style", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("color: " + item.StatusTextColor));
                            __builder3.AddAttribute(32, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                __builder4.AddContent(33, item.Status);
                            }
                            ));
                            __builder3.CloseComponent();
                            // An empty subtext is left out, so the status row then holds only the
                            // status.
                            if (!string.IsNullOrEmpty(item.StatusSubtext))
                            {
                                __builder3.OpenComponent<global::MudBlazor.MudText>(34);
                                __builder3.AddAttribute(35, "class", "bb-timeline-status-subtext");
                                __builder3.AddAttribute(36, "Style", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("color: " + item.StatusTextColor));
                                __builder3.AddAttribute(37, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                    __builder4.AddContent(38, item.StatusSubtext);
                                }
                                ));
                                __builder3.CloseComponent();
                            }
                            // Ends the flex status row, so the title and description render
                            // outside it as separate blocks.
                            __builder3.CloseElement();
                            __builder3.AddMarkupContent(39, "\n                            ");
                            __builder3.OpenComponent<global::MudBlazor.MudText>(40);
                            __builder3.AddAttribute(41, "class", "bb-timeline-title");
                            __builder3.AddAttribute(42, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                __builder4.AddContent(43, item.Title);
                            }
                            ));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(44, "\n                            ");
                            __builder3.OpenComponent<global::MudBlazor.MudText>(45);
                            __builder3.AddAttribute(46, "class", "bb-timeline-description");
                            __builder3.AddAttribute(47, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                __builder4.AddContent(48, item.Description);
                            }
                            ));
                            __builder3.CloseComponent();
                            __builder3.CloseElement();
                        }
                    }
                    ));
                    __builder2.CloseComponent();
                }
            }
            ));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(49, "\n\n");
            // Every rule is scoped under .bb-timeline-container except the bb-timeline-status,
            // title, description and item classes. It sets the small, medium and large dots to 20,
            // 30 and 40 pixels, with badge offsets for each size.
            __builder.AddMarkupContent(50, "<style>\n    .bb-timeline-container {\n        min-height: 70px;\n        padding: 0;\n    }\n\n    .bb-timeline-container .mud-timeline-vertical {\n        padding-top:  0 !important;\n    }\n    \n    .bb-timeline-container .mud-timeline-vertical .mud-timeline-item {\n        padding-bottom:  0 !important;\n    }\n    \n    .bb-timeline-container .mud-timeline-item-dot-inner {\n        color: #FFF !important;\n    }\n    \n    .bb-timeline-container .mud-badge {\n        color:  #FFF !important;\n        background-color: #C82027 !important;\n        font-size: 9px;\n        height: 14px;\n        min-width: 14px;\n        padding-top: 3px;\n        padding-left: 5px;\n        width: 14px;\n    }\n    \n    .bb-timeline-container .bb-timeline-badge-large-number .mud-badge {\n        padding-left:  2px;;\n    }\n    \n    .bb-timeline-container .mud-timeline-dot-size-small {  \n        height:  20px;\n        width:  20px;\n    }   \n    \n    .bb-timeline-container .mud-timeline-dot-size-medium {  \n        height:  30px;\n        width:  30px;\n    }    \n    \n    .bb-timeline-container .mud-timeline-dot-size-large {  \n        height:  40px;\n        width:  40px;\n    }\n     \n    .bb-timeline-container .mud-timeline-dot-size-small .mud-badge {  \n        margin-left: 6px;\n        margin-bottom: 6px;\n    }   \n    \n    .bb-timeline-container .mud-timeline-dot-size-medium .mud-badge {  \n        margin-left: 1px;\n        margin-bottom: 1px;\n    }    \n    \n    .bb-timeline-container .mud-timeline-dot-size-large .mud-badge {  \n        margin-left: 4px;\n        margin-bottom: 4px;\n    }\n    \n    .bb-timeline-status-row {\n        display: flex;\n    }\n    \n    .bb-timeline-status {\n        font-size:  12px;\n        font-weight:  700;\n        padding-right: 0;\n        text-transform: uppercase;\n    }\n    \n    .bb-timeline-status-subtext {\n        font-size:  12px;\n        padding-left:  4px;\n    }\n    \n    .bb-timeline-title {\n        font-weight:  700;\n        font-size:  12px;\n    }\n    \n    .bb-timeline-description {\n        font-size:  12px;\n    }\n    \n    .bb-timeline-item-vertical {\n        padding: 20px 0;\n    }\n    \n    .bb-timeline-item-horizontal {\n        padding: 0;\n    }\n    \n    .bb-timeline-item-horizontal p {\n        padding: 0;\n        text-align: center;\n    }\n    \n    .bb-timeline-container .mud-timeline-horizontal .mud-timeline-item {\n        padding: 0 !important;\n        height:  50px !important;\n    }\n    \n    .bb-timeline-container .mud-timeline-horizontal .mud-timeline-item .mud-timeline-item-divider {\n        min-height: 50px !important;\n    }\n    \n    .bb-timeline-container .mud-timeline-horizontal.mud-timeline-position-top::before {\n        top: 26px\n    }\n</style>");
        }

        /// <summary>
        /// Drives the timeline orientation, the item position and the item body's CSS class suffix.
        /// </summary>
        [Parameter]
        public BusinessBuilderTimelineOrientation Orientation { get; set; }

        /// <summary>
        /// Defaults to an empty list. OnInitialized and the render loop both enumerate it, so a
        /// null value makes them throw.
        /// </summary>
        [Parameter]
        public List<BusinessBuilderTimelineItem> Items { get; set; } = new();

        /// <summary>
        /// Validation runs once per component instance, before the first render. Items supplied in
        /// later parameter updates are not checked again.
        /// </summary>
        protected override void OnInitialized()
        {
            // An item with CustomContent may not set any of Description, Title, Status and
            // StatusTextColor.
            if (Items.Any(x => (!string.IsNullOrEmpty(x.Description) || !string.IsNullOrEmpty(x.Title) ||
                               !string.IsNullOrEmpty(x.Status) || !string.IsNullOrEmpty(x.StatusTextColor)) &&
                               x.CustomContent != null))
            {
                // Example: an item with CustomContent and the Title "Shipped" throws here, while
                // the same item with only CustomContent passes. StatusSubtext, StatusBadge and
                // StatusBadgeColor are not part of this check.
                throw new Exception(
                    "The CustomContent property cannot be used in conjunction with any of the following parameters: Description, Title, Status, StatusTextColor");
            }

            // This test only asks whether the values are non-null, so an empty StatusIcon string
            // next to a CustomIcon still throws, unlike the IsNullOrEmpty tests above.
            if (Items.Any(x => x is { StatusIcon: not null, CustomIcon: not null }))
            {
                throw new Exception(
                    "The CustomIcon property cannot be used in conjunction with any of the following parameters: StatusIcon");
            }

            base.OnInitialized();
        }

        /// <summary>
        /// Any value other than the three named sizes falls back to Small.
        /// </summary>
        private Size GetTimelineIconSize(BusinessBuilderTimelineIconSize internalSize)
        {
            return internalSize switch
            {
                BusinessBuilderTimelineIconSize.Small => Size.Small,
                BusinessBuilderTimelineIconSize.Medium => Size.Medium,
                BusinessBuilderTimelineIconSize.Large => Size.Large,
                _ => Size.Small
            };
        }

        /// <summary>
        /// Any value other than Vertical and Horizontal maps to Vertical.
        /// </summary>
        private TimelineOrientation GetTimelineOrientation()
        {
            return Orientation switch
            {
                BusinessBuilderTimelineOrientation.Vertical => TimelineOrientation.Vertical,
                BusinessBuilderTimelineOrientation.Horizontal => TimelineOrientation.Horizontal,
                _ => TimelineOrientation.Vertical
            };
        }

        /// <summary>
        /// Only Vertical gives Right. Every other value, including any that GetTimelineOrientation
        /// treats as Vertical, gives Start.
        /// </summary>
        private TimelinePosition GetTimelinePosition()
        {
            return Orientation == BusinessBuilderTimelineOrientation.Vertical
                ? TimelinePosition.Right
                : TimelinePosition.Start;
        }
    }
}
