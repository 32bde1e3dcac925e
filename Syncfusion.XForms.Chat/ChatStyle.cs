/*
 * Holds the chat's appearance settings as bindable properties: colors, font attributes, font
 * families and font sizes for cards, pickers, the editor, hyperlinks, incoming and outgoing
 * messages, load-more, suggestions, time breaks and the typing indicator. Each setting has three
 * parts: a static BindableProperty identifier with a neutral default, a typed wrapper that reads
 * and writes through GetValue and SetValue, and an entry in the constructor's array. Construction
 * walks that array once to attach each identifier to a theme resource key. Because the class
 * derives from Element, the keys resolve through its parent chain and the application resources. A
 * later change to a matching dictionary entry flows into the property.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    // Style values of the chat. Each one takes the dynamic resource "MilaTra" + its name from the theme dictionary.
    internal class ChatStyle : Element
    {
        /// <summary>
        /// Each identifier is static and shared by all instances, while the value it keys is stored
        /// per object. nameof keeps the registered PropertyName equal to the wrapper's name. The
        /// constructor turns that name into the resource key, so renaming a wrapper silently
        /// renames its key as well.
        /// </summary>
        public static readonly BindableProperty AttachmentButtonColorProperty = BindableProperty.Create(nameof(AttachmentButtonColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Color.Default is the Xamarin.Forms sentinel whose IsDefault is true, not a concrete
        /// color. It therefore marks the value as not yet supplied by a theme.
        /// </summary>
        public static readonly BindableProperty AttachmentButtonEffectColorProperty = BindableProperty.Create(nameof(AttachmentButtonEffectColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// No binding mode is passed here or in any other identifier, so each one uses the
        /// BindableProperty.Create default of OneWay.
        /// </summary>
        public static readonly BindableProperty CalendarBackgroundColorProperty = BindableProperty.Create(nameof(CalendarBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The card entries cover a background color, then the button, description, subtitle and
        /// title parts. Each text part gets four settings: attributes, family, size and color.
        /// </summary>
        public static readonly BindableProperty CardBackgroundColorProperty = BindableProperty.Create(nameof(CardBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Button background and border are separate keys, MilaTraCardButtonBackgroundColor and
        /// MilaTraCardButtonBorderColor, so a theme can set either one without the other.
        /// </summary>
        public static readonly BindableProperty CardButtonBackgroundColorProperty = BindableProperty.Create(nameof(CardButtonBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty CardButtonBorderColorProperty = BindableProperty.Create(nameof(CardButtonBorderColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// FontAttributes.None means neither bold nor italic. FontAttributes is a flags enum, so a
        /// theme entry can supply Bold, Italic or both combined.
        /// </summary>
        public static readonly BindableProperty CardButtonFontAttributesProperty = BindableProperty.Create(nameof(CardButtonFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        /// <summary>
        /// A null default means no font family has been chosen. Readers of the string wrapper must
        /// accept null until a theme supplies a name.
        /// </summary>
        public static readonly BindableProperty CardButtonFontFamilyProperty = BindableProperty.Create(nameof(CardButtonFontFamily), typeof(string), typeof(ChatStyle), null);
        /// <summary>
        /// The d suffix makes the boxed default a double, matching typeof(double).
        /// BindableProperty.Create rejects a default that does not match the declared return type,
        /// so a plain 14 would fail when the type initializes.
        /// </summary>
        public static readonly BindableProperty CardButtonFontSizeProperty = BindableProperty.Create(nameof(CardButtonFontSize), typeof(double), typeof(ChatStyle), 14d);
        /// <summary>
        /// Closes the card button group of six settings: background, border, attributes, family,
        /// size and text color.
        /// </summary>
        public static readonly BindableProperty CardButtonTextColorProperty = BindableProperty.Create(nameof(CardButtonTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Description, subtitle and title repeat the button's four text settings. A new text part
        /// should add all four identifiers, four wrappers and four array entries together.
        /// </summary>
        public static readonly BindableProperty CardDescriptionFontAttributesProperty = BindableProperty.Create(nameof(CardDescriptionFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty CardDescriptionFontFamilyProperty = BindableProperty.Create(nameof(CardDescriptionFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty CardDescriptionFontSizeProperty = BindableProperty.Create(nameof(CardDescriptionFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty CardDescriptionTextColorProperty = BindableProperty.Create(nameof(CardDescriptionTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Uses the same default of 14 as every size here. A theme that defines only some size keys
        /// leaves the rest at 14.
        /// </summary>
        public static readonly BindableProperty CardSubtitleFontAttributesProperty = BindableProperty.Create(nameof(CardSubtitleFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty CardSubtitleFontFamilyProperty = BindableProperty.Create(nameof(CardSubtitleFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty CardSubtitleFontSizeProperty = BindableProperty.Create(nameof(CardSubtitleFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty CardSubtitleTextColorProperty = BindableProperty.Create(nameof(CardSubtitleTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Title settings are keyed apart from subtitle and description, so styling one card text
        /// part never changes another.
        /// </summary>
        public static readonly BindableProperty CardTitleFontAttributesProperty = BindableProperty.Create(nameof(CardTitleFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty CardTitleFontFamilyProperty = BindableProperty.Create(nameof(CardTitleFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty CardTitleFontSizeProperty = BindableProperty.Create(nameof(CardTitleFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty CardTitleTextColorProperty = BindableProperty.Create(nameof(CardTitleTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The date picker group holds four colors: background, border, icon and text. It has no
        /// font settings.
        /// </summary>
        public static readonly BindableProperty DatePickerBackgroundColorProperty = BindableProperty.Create(nameof(DatePickerBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty DatePickerBorderColorProperty = BindableProperty.Create(nameof(DatePickerBorderColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty DatePickerIconColorProperty = BindableProperty.Create(nameof(DatePickerIconColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty DatePickerTextColorProperty = BindableProperty.Create(nameof(DatePickerTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The editor group holds seven values and is the only group with a placeholder color next
        /// to its text color.
        /// </summary>
        public static readonly BindableProperty EditorBackgroundColorProperty = BindableProperty.Create(nameof(EditorBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty EditorBorderColorProperty = BindableProperty.Create(nameof(EditorBorderColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty EditorFontAttributesProperty = BindableProperty.Create(nameof(EditorFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty EditorFontFamilyProperty = BindableProperty.Create(nameof(EditorFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty EditorFontSizeProperty = BindableProperty.Create(nameof(EditorFontSize), typeof(double), typeof(ChatStyle), 14d);
        /// <summary>
        /// The placeholder color also defaults to Color.Default and is not derived from
        /// EditorTextColor. A theme must set MilaTraEditorPlaceholderTextColor on its own.
        /// </summary>
        public static readonly BindableProperty EditorPlaceholderTextColorProperty = BindableProperty.Create(nameof(EditorPlaceholderTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty EditorTextColorProperty = BindableProperty.Create(nameof(EditorTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The four Hyperlink entries are colors only. The link color itself is split by direction
        /// into IncomingHyperlinkColor and OutgoingHyperlinkColor.
        /// </summary>
        public static readonly BindableProperty HyperlinkDescriptionBackgroundColorProperty = BindableProperty.Create(nameof(HyperlinkDescriptionBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty HyperlinkDescriptionTextColorProperty = BindableProperty.Create(nameof(HyperlinkDescriptionTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty HyperlinkImageBackgroundColorProperty = BindableProperty.Create(nameof(HyperlinkImageBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty HyperlinkMetaTitleTextColorProperty = BindableProperty.Create(nameof(HyperlinkMetaTitleTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty IncomingHyperlinkColorProperty = BindableProperty.Create(nameof(IncomingHyperlinkColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Incoming settings form three text groups (author, body and timestamp), each with
        /// attributes, family, size and color. One background color sits outside those groups.
        /// </summary>
        public static readonly BindableProperty IncomingMessageAuthorFontAttributesProperty = BindableProperty.Create(nameof(IncomingMessageAuthorFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty IncomingMessageAuthorFontFamilyProperty = BindableProperty.Create(nameof(IncomingMessageAuthorFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty IncomingMessageAuthorFontSizeProperty = BindableProperty.Create(nameof(IncomingMessageAuthorFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty IncomingMessageAuthorTextColorProperty = BindableProperty.Create(nameof(IncomingMessageAuthorTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty IncomingMessageBackgroundColorProperty = BindableProperty.Create(nameof(IncomingMessageBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The body text group is keyed apart from the author and timestamp groups, for example
        /// MilaTraIncomingMessageFontAttributes versus MilaTraIncomingMessageAuthorFontAttributes.
        /// </summary>
        public static readonly BindableProperty IncomingMessageFontAttributesProperty = BindableProperty.Create(nameof(IncomingMessageFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty IncomingMessageFontFamilyProperty = BindableProperty.Create(nameof(IncomingMessageFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty IncomingMessageFontSizeProperty = BindableProperty.Create(nameof(IncomingMessageFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty IncomingMessageTextColorProperty = BindableProperty.Create(nameof(IncomingMessageTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The timestamp group completes the incoming set with the same four settings and defaults
        /// as the author and body groups.
        /// </summary>
        public static readonly BindableProperty IncomingMessageTimestampFontAttributesProperty = BindableProperty.Create(nameof(IncomingMessageTimestampFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty IncomingMessageTimestampFontFamilyProperty = BindableProperty.Create(nameof(IncomingMessageTimestampFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty IncomingMessageTimestampFontSizeProperty = BindableProperty.Create(nameof(IncomingMessageTimestampFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty IncomingMessageTimestampTextColorProperty = BindableProperty.Create(nameof(IncomingMessageTimestampTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Load-more has four colors, including an indicator color separate from its text color,
        /// and no font settings.
        /// </summary>
        public static readonly BindableProperty LoadMoreBackgroundColorProperty = BindableProperty.Create(nameof(LoadMoreBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty LoadMoreBorderColorProperty = BindableProperty.Create(nameof(LoadMoreBorderColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty LoadMoreIndicatorColorProperty = BindableProperty.Create(nameof(LoadMoreIndicatorColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty LoadMoreTextColorProperty = BindableProperty.Create(nameof(LoadMoreTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The only setting whose name starts with MessageInputView. It is a key separate from the
        /// editor's background and border colors.
        /// </summary>
        public static readonly BindableProperty MessageInputViewBackgroundColorProperty = BindableProperty.Create(nameof(MessageInputViewBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Mirrors IncomingHyperlinkColor. The incoming and outgoing sets have identical shapes, so
        /// adding a setting to one side only leaves their keys unpaired.
        /// </summary>
        public static readonly BindableProperty OutgoingHyperlinkColorProperty = BindableProperty.Create(nameof(OutgoingHyperlinkColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The outgoing author group has the same four settings and defaults as the incoming author
        /// group, under keys beginning MilaTraOutgoingMessageAuthor.
        /// </summary>
        public static readonly BindableProperty OutgoingMessageAuthorFontAttributesProperty = BindableProperty.Create(nameof(OutgoingMessageAuthorFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty OutgoingMessageAuthorFontFamilyProperty = BindableProperty.Create(nameof(OutgoingMessageAuthorFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty OutgoingMessageAuthorFontSizeProperty = BindableProperty.Create(nameof(OutgoingMessageAuthorFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty OutgoingMessageAuthorTextColorProperty = BindableProperty.Create(nameof(OutgoingMessageAuthorTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty OutgoingMessageBackgroundColorProperty = BindableProperty.Create(nameof(OutgoingMessageBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Outgoing body text settings, each a separate key from the incoming body settings with
        /// the same default.
        /// </summary>
        public static readonly BindableProperty OutgoingMessageFontAttributesProperty = BindableProperty.Create(nameof(OutgoingMessageFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty OutgoingMessageFontFamilyProperty = BindableProperty.Create(nameof(OutgoingMessageFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty OutgoingMessageFontSizeProperty = BindableProperty.Create(nameof(OutgoingMessageFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty OutgoingMessageTextColorProperty = BindableProperty.Create(nameof(OutgoingMessageTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The outgoing timestamp group ends the outgoing set, matching the incoming timestamp
        /// group setting for setting.
        /// </summary>
        public static readonly BindableProperty OutgoingMessageTimestampFontAttributesProperty = BindableProperty.Create(nameof(OutgoingMessageTimestampFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty OutgoingMessageTimestampFontFamilyProperty = BindableProperty.Create(nameof(OutgoingMessageTimestampFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty OutgoingMessageTimestampFontSizeProperty = BindableProperty.Create(nameof(OutgoingMessageTimestampFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty OutgoingMessageTimestampTextColorProperty = BindableProperty.Create(nameof(OutgoingMessageTimestampTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// SendButtonColor and SendButtonDisabledColor both default to Color.Default, so they hold
        /// equal values until a theme sets at least one of them.
        /// </summary>
        public static readonly BindableProperty SendButtonColorProperty = BindableProperty.Create(nameof(SendButtonColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty SendButtonDisabledColorProperty = BindableProperty.Create(nameof(SendButtonDisabledColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The suggestion list has one background for the list itself and six item settings:
        /// background, border, attributes, family, size and text color.
        /// </summary>
        public static readonly BindableProperty SuggestionListBackgroundColorProperty = BindableProperty.Create(nameof(SuggestionListBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty SuggestionListItemBackgroundColorProperty = BindableProperty.Create(nameof(SuggestionListItemBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty SuggestionListItemBorderColorProperty = BindableProperty.Create(nameof(SuggestionListItemBorderColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// Item text settings follow the usual four-part pattern, for example the key
        /// MilaTraSuggestionListItemFontSize, with a default of 14.
        /// </summary>
        public static readonly BindableProperty SuggestionListItemFontAttributesProperty = BindableProperty.Create(nameof(SuggestionListItemFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty SuggestionListItemFontFamilyProperty = BindableProperty.Create(nameof(SuggestionListItemFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty SuggestionListItemFontSizeProperty = BindableProperty.Create(nameof(SuggestionListItemFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty SuggestionListItemTextColorProperty = BindableProperty.Create(nameof(SuggestionListItemTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The time break group has the same six-part shape as suggestion items: background, border
        /// and the four text settings.
        /// </summary>
        public static readonly BindableProperty TimeBreakViewBackgroundColorProperty = BindableProperty.Create(nameof(TimeBreakViewBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty TimeBreakViewBorderColorProperty = BindableProperty.Create(nameof(TimeBreakViewBorderColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty TimeBreakViewFontAttributesProperty = BindableProperty.Create(nameof(TimeBreakViewFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty TimeBreakViewFontFamilyProperty = BindableProperty.Create(nameof(TimeBreakViewFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty TimeBreakViewFontSizeProperty = BindableProperty.Create(nameof(TimeBreakViewFontSize), typeof(double), typeof(ChatStyle), 14d);
        public static readonly BindableProperty TimeBreakViewTextColorProperty = BindableProperty.Create(nameof(TimeBreakViewTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The time picker keys match the date picker keys one for one, with TimePicker in place of
        /// DatePicker.
        /// </summary>
        public static readonly BindableProperty TimePickerBackgroundColorProperty = BindableProperty.Create(nameof(TimePickerBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty TimePickerBorderColorProperty = BindableProperty.Create(nameof(TimePickerBorderColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty TimePickerIconColorProperty = BindableProperty.Create(nameof(TimePickerIconColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty TimePickerTextColorProperty = BindableProperty.Create(nameof(TimePickerTextColor), typeof(Color), typeof(ChatStyle), Color.Default);
        /// <summary>
        /// The typing indicator group has a background and the four text settings but no border
        /// color.
        /// </summary>
        public static readonly BindableProperty TypingIndicatorBackgroundColorProperty = BindableProperty.Create(nameof(TypingIndicatorBackgroundColor), typeof(Color), typeof(ChatStyle), Color.Default);
        public static readonly BindableProperty TypingIndicatorFontAttributesProperty = BindableProperty.Create(nameof(TypingIndicatorFontAttributes), typeof(FontAttributes), typeof(ChatStyle), FontAttributes.None);
        public static readonly BindableProperty TypingIndicatorFontFamilyProperty = BindableProperty.Create(nameof(TypingIndicatorFontFamily), typeof(string), typeof(ChatStyle), null);
        public static readonly BindableProperty TypingIndicatorFontSizeProperty = BindableProperty.Create(nameof(TypingIndicatorFontSize), typeof(double), typeof(ChatStyle), 14d);
        /// <summary>
        /// This is the last identifier. Any identifier added after it needs a matching entry in the
        /// constructor array too, or it never receives a theme value.
        /// </summary>
        public static readonly BindableProperty TypingIndicatorTextColorProperty = BindableProperty.Create(nameof(TypingIndicatorTextColor), typeof(Color), typeof(ChatStyle), Color.Default);

        /// <summary>
        /// Binds each identifier above to a resource key by listing it in one array. An identifier
        /// left out of the array is never bound to a theme entry and keeps its default unless set
        /// through its wrapper.
        /// </summary>
        public ChatStyle()
        {
            // The array is rebuilt on each construction. Its order does not matter, because each
            // SetDynamicResource call is independent of the others.
            foreach (var property in new[]
            {
                AttachmentButtonColorProperty,
                AttachmentButtonEffectColorProperty,
                CalendarBackgroundColorProperty,
                CardBackgroundColorProperty,
                CardButtonBackgroundColorProperty,
                CardButtonBorderColorProperty,
                CardButtonFontAttributesProperty,
                CardButtonFontFamilyProperty,
                CardButtonFontSizeProperty,
                CardButtonTextColorProperty,
                CardDescriptionFontAttributesProperty,
                CardDescriptionFontFamilyProperty,
                CardDescriptionFontSizeProperty,
                CardDescriptionTextColorProperty,
                CardSubtitleFontAttributesProperty,
                CardSubtitleFontFamilyProperty,
                CardSubtitleFontSizeProperty,
                CardSubtitleTextColorProperty,
                CardTitleFontAttributesProperty,
                CardTitleFontFamilyProperty,
                CardTitleFontSizeProperty,
                CardTitleTextColorProperty,
                DatePickerBackgroundColorProperty,
                DatePickerBorderColorProperty,
                DatePickerIconColorProperty,
                DatePickerTextColorProperty,
                EditorBackgroundColorProperty,
                EditorBorderColorProperty,
                EditorFontAttributesProperty,
                EditorFontFamilyProperty,
                EditorFontSizeProperty,
                EditorPlaceholderTextColorProperty,
                EditorTextColorProperty,
                HyperlinkDescriptionBackgroundColorProperty,
                HyperlinkDescriptionTextColorProperty,
                HyperlinkImageBackgroundColorProperty,
                HyperlinkMetaTitleTextColorProperty,
                IncomingHyperlinkColorProperty,
                IncomingMessageAuthorFontAttributesProperty,
                IncomingMessageAuthorFontFamilyProperty,
                IncomingMessageAuthorFontSizeProperty,
                IncomingMessageAuthorTextColorProperty,
                IncomingMessageBackgroundColorProperty,
                IncomingMessageFontAttributesProperty,
                IncomingMessageFontFamilyProperty,
                IncomingMessageFontSizeProperty,
                IncomingMessageTextColorProperty,
                IncomingMessageTimestampFontAttributesProperty,
                IncomingMessageTimestampFontFamilyProperty,
                IncomingMessageTimestampFontSizeProperty,
                IncomingMessageTimestampTextColorProperty,
                LoadMoreBackgroundColorProperty,
                LoadMoreBorderColorProperty,
                LoadMoreIndicatorColorProperty,
                LoadMoreTextColorProperty,
                MessageInputViewBackgroundColorProperty,
                OutgoingHyperlinkColorProperty,
                OutgoingMessageAuthorFontAttributesProperty,
                OutgoingMessageAuthorFontFamilyProperty,
                OutgoingMessageAuthorFontSizeProperty,
                OutgoingMessageAuthorTextColorProperty,
                OutgoingMessageBackgroundColorProperty,
                OutgoingMessageFontAttributesProperty,
                OutgoingMessageFontFamilyProperty,
                OutgoingMessageFontSizeProperty,
                OutgoingMessageTextColorProperty,
                OutgoingMessageTimestampFontAttributesProperty,
                OutgoingMessageTimestampFontFamilyProperty,
                OutgoingMessageTimestampFontSizeProperty,
                OutgoingMessageTimestampTextColorProperty,
                SendButtonColorProperty,
                SendButtonDisabledColorProperty,
                SuggestionListBackgroundColorProperty,
                SuggestionListItemBackgroundColorProperty,
                SuggestionListItemBorderColorProperty,
                SuggestionListItemFontAttributesProperty,
                SuggestionListItemFontFamilyProperty,
                SuggestionListItemFontSizeProperty,
                SuggestionListItemTextColorProperty,
                TimeBreakViewBackgroundColorProperty,
                TimeBreakViewBorderColorProperty,
                TimeBreakViewFontAttributesProperty,
                TimeBreakViewFontFamilyProperty,
                TimeBreakViewFontSizeProperty,
                TimeBreakViewTextColorProperty,
                TimePickerBackgroundColorProperty,
                TimePickerBorderColorProperty,
                TimePickerIconColorProperty,
                TimePickerTextColorProperty,
                TypingIndicatorBackgroundColorProperty,
                TypingIndicatorFontAttributesProperty,
                TypingIndicatorFontFamilyProperty,
                TypingIndicatorFontSizeProperty,
                TypingIndicatorTextColorProperty,
            })
            {
                // Example: TimePickerIconColorProperty has the PropertyName TimePickerIconColor,
                // giving the key MilaTraTimePickerIconColor. If no reachable dictionary defines
                // the key, the property keeps its default. Once the key appears or its value
                // changes, the new value is applied to this object.
                SetDynamicResource(property, "MilaTra" + property.PropertyName);
            }
        }

        /// <summary>
        /// Each wrapper below follows one pattern. The getter casts the result of GetValue to the
        /// declared type, and the setter calls SetValue, which raises PropertyChanged when the
        /// value changes.
        /// </summary>
        public Color AttachmentButtonColor
        {
            get { return (Color)GetValue(AttachmentButtonColorProperty); }
            set { SetValue(AttachmentButtonColorProperty, value); }
        }

        public Color AttachmentButtonEffectColor
        {
            // Returns Color.Default until a reachable dictionary defines
            // MilaTraAttachmentButtonEffectColor.
            get { return (Color)GetValue(AttachmentButtonEffectColorProperty); }
            set { SetValue(AttachmentButtonEffectColorProperty, value); }
        }

        public Color CalendarBackgroundColor
        {
            get { return (Color)GetValue(CalendarBackgroundColorProperty); }
            set { SetValue(CalendarBackgroundColorProperty, value); }
        }

        public Color CardBackgroundColor
        {
            get { return (Color)GetValue(CardBackgroundColorProperty); }
            set { SetValue(CardBackgroundColorProperty, value); }
        }

        public Color CardButtonBackgroundColor
        {
            // Reads MilaTraCardButtonBackgroundColor once it resolves. The key follows directly
            // from the wrapper's name, CardButtonBackgroundColor.
            get { return (Color)GetValue(CardButtonBackgroundColorProperty); }
            set { SetValue(CardButtonBackgroundColorProperty, value); }
        }

        public Color CardButtonBorderColor
        {
            get { return (Color)GetValue(CardButtonBorderColorProperty); }
            set { SetValue(CardButtonBorderColorProperty, value); }
        }

        /// <summary>
        /// Returns FontAttributes.None until themed. Because the enum is flags, a value of Bold |
        /// Italic reads back with both bits set.
        /// </summary>
        public FontAttributes CardButtonFontAttributes
        {
            get { return (FontAttributes)GetValue(CardButtonFontAttributesProperty); }
            set { SetValue(CardButtonFontAttributesProperty, value); }
        }

        public string CardButtonFontFamily
        {
            // Returns null, the registered default, when no theme defines
            // MilaTraCardButtonFontFamily.
            get { return (string)GetValue(CardButtonFontFamilyProperty); }
            set { SetValue(CardButtonFontFamilyProperty, value); }
        }

        public double CardButtonFontSize
        {
            // Casts the stored object to double. The 14d default keeps this cast valid even before
            // a theme value arrives.
            get { return (double)GetValue(CardButtonFontSizeProperty); }
            set { SetValue(CardButtonFontSizeProperty, value); }
        }

        public Color CardButtonTextColor
        {
            get { return (Color)GetValue(CardButtonTextColorProperty); }
            set { SetValue(CardButtonTextColorProperty, value); }
        }

        public FontAttributes CardDescriptionFontAttributes
        {
            get { return (FontAttributes)GetValue(CardDescriptionFontAttributesProperty); }
            set { SetValue(CardDescriptionFontAttributesProperty, value); }
        }

        public string CardDescriptionFontFamily
        {
            get { return (string)GetValue(CardDescriptionFontFamilyProperty); }
            set { SetValue(CardDescriptionFontFamilyProperty, value); }
        }

        public double CardDescriptionFontSize
        {
            // If a theme stores the double 16.0 under MilaTraCardDescriptionFontSize, this returns
            // 16 instead of 14.
            get { return (double)GetValue(CardDescriptionFontSizeProperty); }
            set { SetValue(CardDescriptionFontSizeProperty, value); }
        }

        public Color CardDescriptionTextColor
        {
            get { return (Color)GetValue(CardDescriptionTextColorProperty); }
            set { SetValue(CardDescriptionTextColorProperty, value); }
        }

        public FontAttributes CardSubtitleFontAttributes
        {
            get { return (FontAttributes)GetValue(CardSubtitleFontAttributesProperty); }
            set { SetValue(CardSubtitleFontAttributesProperty, value); }
        }

        public string CardSubtitleFontFamily
        {
            // Null until themed, like every FontFamily wrapper in this class.
            get { return (string)GetValue(CardSubtitleFontFamilyProperty); }
            set { SetValue(CardSubtitleFontFamilyProperty, value); }
        }

        public double CardSubtitleFontSize
        {
            get { return (double)GetValue(CardSubtitleFontSizeProperty); }
            set { SetValue(CardSubtitleFontSizeProperty, value); }
        }

        public Color CardSubtitleTextColor
        {
            get { return (Color)GetValue(CardSubtitleTextColorProperty); }
            set { SetValue(CardSubtitleTextColorProperty, value); }
        }

        public FontAttributes CardTitleFontAttributes
        {
            get { return (FontAttributes)GetValue(CardTitleFontAttributesProperty); }
            set { SetValue(CardTitleFontAttributesProperty, value); }
        }

        public string CardTitleFontFamily
        {
            // The title font family is stored separately from the subtitle and description
            // families, so each can name a different font.
            get { return (string)GetValue(CardTitleFontFamilyProperty); }
            set { SetValue(CardTitleFontFamilyProperty, value); }
        }

        public double CardTitleFontSize
        {
            get { return (double)GetValue(CardTitleFontSizeProperty); }
            set { SetValue(CardTitleFontSizeProperty, value); }
        }

        public Color CardTitleTextColor
        {
            get { return (Color)GetValue(CardTitleTextColorProperty); }
            set { SetValue(CardTitleTextColorProperty, value); }
        }

        public Color DatePickerBackgroundColor
        {
            // Like every wrapper here, this only relays the stored value. No validation or
            // coercion callback is registered on any identifier.
            get { return (Color)GetValue(DatePickerBackgroundColorProperty); }
            set { SetValue(DatePickerBackgroundColorProperty, value); }
        }

        public Color DatePickerBorderColor
        {
            get { return (Color)GetValue(DatePickerBorderColorProperty); }
            set { SetValue(DatePickerBorderColorProperty, value); }
        }

        public Color DatePickerIconColor
        {
            get { return (Color)GetValue(DatePickerIconColorProperty); }
            set { SetValue(DatePickerIconColorProperty, value); }
        }

        public Color DatePickerTextColor
        {
            // The date picker's text color is kept apart from its icon color, so the two can
            // differ.
            get { return (Color)GetValue(DatePickerTextColorProperty); }
            set { SetValue(DatePickerTextColorProperty, value); }
        }

        public Color EditorBackgroundColor
        {
            get { return (Color)GetValue(EditorBackgroundColorProperty); }
            set { SetValue(EditorBackgroundColorProperty, value); }
        }

        public Color EditorBorderColor
        {
            get { return (Color)GetValue(EditorBorderColorProperty); }
            set { SetValue(EditorBorderColorProperty, value); }
        }

        public FontAttributes EditorFontAttributes
        {
            get { return (FontAttributes)GetValue(EditorFontAttributesProperty); }
            set { SetValue(EditorFontAttributesProperty, value); }
        }

        public string EditorFontFamily
        {
            get { return (string)GetValue(EditorFontFamilyProperty); }
            set { SetValue(EditorFontFamilyProperty, value); }
        }

        public double EditorFontSize
        {
            // Returns 14 by default. The value is not clamped, so a theme or caller can store zero
            // or a negative size and read it back unchanged.
            get { return (double)GetValue(EditorFontSizeProperty); }
            set { SetValue(EditorFontSizeProperty, value); }
        }

        public Color EditorPlaceholderTextColor
        {
            // Placeholder and text colors are independent keys: MilaTraEditorPlaceholderTextColor
            // and MilaTraEditorTextColor.
            get { return (Color)GetValue(EditorPlaceholderTextColorProperty); }
            set { SetValue(EditorPlaceholderTextColorProperty, value); }
        }

        public Color EditorTextColor
        {
            get { return (Color)GetValue(EditorTextColorProperty); }
            set { SetValue(EditorTextColorProperty, value); }
        }

        public Color HyperlinkDescriptionBackgroundColor
        {
            get { return (Color)GetValue(HyperlinkDescriptionBackgroundColorProperty); }
            set { SetValue(HyperlinkDescriptionBackgroundColorProperty, value); }
        }

        public Color HyperlinkDescriptionTextColor
        {
            get { return (Color)GetValue(HyperlinkDescriptionTextColorProperty); }
            set { SetValue(HyperlinkDescriptionTextColorProperty, value); }
        }

        public Color HyperlinkImageBackgroundColor
        {
            get { return (Color)GetValue(HyperlinkImageBackgroundColorProperty); }
            set { SetValue(HyperlinkImageBackgroundColorProperty, value); }
        }

        public Color HyperlinkMetaTitleTextColor
        {
            get { return (Color)GetValue(HyperlinkMetaTitleTextColorProperty); }
            set { SetValue(HyperlinkMetaTitleTextColorProperty, value); }
        }

        public Color IncomingHyperlinkColor
        {
            // Reads the incoming link color. Its outgoing counterpart is OutgoingHyperlinkColor.
            get { return (Color)GetValue(IncomingHyperlinkColorProperty); }
            set { SetValue(IncomingHyperlinkColorProperty, value); }
        }

        public FontAttributes IncomingMessageAuthorFontAttributes
        {
            get { return (FontAttributes)GetValue(IncomingMessageAuthorFontAttributesProperty); }
            set { SetValue(IncomingMessageAuthorFontAttributesProperty, value); }
        }

        public string IncomingMessageAuthorFontFamily
        {
            get { return (string)GetValue(IncomingMessageAuthorFontFamilyProperty); }
            set { SetValue(IncomingMessageAuthorFontFamilyProperty, value); }
        }

        public double IncomingMessageAuthorFontSize
        {
            get { return (double)GetValue(IncomingMessageAuthorFontSizeProperty); }
            set { SetValue(IncomingMessageAuthorFontSizeProperty, value); }
        }

        public Color IncomingMessageAuthorTextColor
        {
            get { return (Color)GetValue(IncomingMessageAuthorTextColorProperty); }
            set { SetValue(IncomingMessageAuthorTextColorProperty, value); }
        }

        public Color IncomingMessageBackgroundColor
        {
            // Writing through this setter stores a value on this object only. The static
            // identifier is unchanged, so other ChatStyle instances keep their own values.
            get { return (Color)GetValue(IncomingMessageBackgroundColorProperty); }
            set { SetValue(IncomingMessageBackgroundColorProperty, value); }
        }

        public FontAttributes IncomingMessageFontAttributes
        {
            get { return (FontAttributes)GetValue(IncomingMessageFontAttributesProperty); }
            set { SetValue(IncomingMessageFontAttributesProperty, value); }
        }

        public string IncomingMessageFontFamily
        {
            get { return (string)GetValue(IncomingMessageFontFamilyProperty); }
            set { SetValue(IncomingMessageFontFamilyProperty, value); }
        }

        public double IncomingMessageFontSize
        {
            // The incoming body font size defaults to 14, the same as the author and timestamp
            // sizes.
            get { return (double)GetValue(IncomingMessageFontSizeProperty); }
            set { SetValue(IncomingMessageFontSizeProperty, value); }
        }

        public Color IncomingMessageTextColor
        {
            get { return (Color)GetValue(IncomingMessageTextColorProperty); }
            set { SetValue(IncomingMessageTextColorProperty, value); }
        }

        public FontAttributes IncomingMessageTimestampFontAttributes
        {
            get { return (FontAttributes)GetValue(IncomingMessageTimestampFontAttributesProperty); }
            set { SetValue(IncomingMessageTimestampFontAttributesProperty, value); }
        }

        public string IncomingMessageTimestampFontFamily
        {
            get { return (string)GetValue(IncomingMessageTimestampFontFamilyProperty); }
            set { SetValue(IncomingMessageTimestampFontFamilyProperty, value); }
        }

        public double IncomingMessageTimestampFontSize
        {
            // The incoming author, body and timestamp font sizes all start at 14, so without a
            // theme all three incoming text parts are the same size.
            get { return (double)GetValue(IncomingMessageTimestampFontSizeProperty); }
            set { SetValue(IncomingMessageTimestampFontSizeProperty, value); }
        }

        public Color IncomingMessageTimestampTextColor
        {
            get { return (Color)GetValue(IncomingMessageTimestampTextColorProperty); }
            set { SetValue(IncomingMessageTimestampTextColorProperty, value); }
        }

        public Color LoadMoreBackgroundColor
        {
            get { return (Color)GetValue(LoadMoreBackgroundColorProperty); }
            set { SetValue(LoadMoreBackgroundColorProperty, value); }
        }

        public Color LoadMoreBorderColor
        {
            get { return (Color)GetValue(LoadMoreBorderColorProperty); }
            set { SetValue(LoadMoreBorderColorProperty, value); }
        }

        public Color LoadMoreIndicatorColor
        {
            // The indicator color is kept apart from LoadMoreTextColor under the key
            // MilaTraLoadMoreIndicatorColor.
            get { return (Color)GetValue(LoadMoreIndicatorColorProperty); }
            set { SetValue(LoadMoreIndicatorColorProperty, value); }
        }

        public Color LoadMoreTextColor
        {
            get { return (Color)GetValue(LoadMoreTextColorProperty); }
            set { SetValue(LoadMoreTextColorProperty, value); }
        }

        public Color MessageInputViewBackgroundColor
        {
            // The sole input-view setting. It reads MilaTraMessageInputViewBackgroundColor.
            get { return (Color)GetValue(MessageInputViewBackgroundColorProperty); }
            set { SetValue(MessageInputViewBackgroundColorProperty, value); }
        }

        public Color OutgoingHyperlinkColor
        {
            get { return (Color)GetValue(OutgoingHyperlinkColorProperty); }
            set { SetValue(OutgoingHyperlinkColorProperty, value); }
        }

        public FontAttributes OutgoingMessageAuthorFontAttributes
        {
            get { return (FontAttributes)GetValue(OutgoingMessageAuthorFontAttributesProperty); }
            set { SetValue(OutgoingMessageAuthorFontAttributesProperty, value); }
        }

        public string OutgoingMessageAuthorFontFamily
        {
            get { return (string)GetValue(OutgoingMessageAuthorFontFamilyProperty); }
            set { SetValue(OutgoingMessageAuthorFontFamilyProperty, value); }
        }

        public double OutgoingMessageAuthorFontSize
        {
            // Mirrors IncomingMessageAuthorFontSize on the outgoing side, with the same default of
            // 14.
            get { return (double)GetValue(OutgoingMessageAuthorFontSizeProperty); }
            set { SetValue(OutgoingMessageAuthorFontSizeProperty, value); }
        }

        public Color OutgoingMessageAuthorTextColor
        {
            get { return (Color)GetValue(OutgoingMessageAuthorTextColorProperty); }
            set { SetValue(OutgoingMessageAuthorTextColorProperty, value); }
        }

        public Color OutgoingMessageBackgroundColor
        {
            get { return (Color)GetValue(OutgoingMessageBackgroundColorProperty); }
            set { SetValue(OutgoingMessageBackgroundColorProperty, value); }
        }

        public FontAttributes OutgoingMessageFontAttributes
        {
            // Outgoing body attributes return FontAttributes.None until
            // MilaTraOutgoingMessageFontAttributes resolves.
            get { return (FontAttributes)GetValue(OutgoingMessageFontAttributesProperty); }
            set { SetValue(OutgoingMessageFontAttributesProperty, value); }
        }

        public string OutgoingMessageFontFamily
        {
            get { return (string)GetValue(OutgoingMessageFontFamilyProperty); }
            set { SetValue(OutgoingMessageFontFamilyProperty, value); }
        }

        public double OutgoingMessageFontSize
        {
            get { return (double)GetValue(OutgoingMessageFontSizeProperty); }
            set { SetValue(OutgoingMessageFontSizeProperty, value); }
        }

        public Color OutgoingMessageTextColor
        {
            get { return (Color)GetValue(OutgoingMessageTextColorProperty); }
            set { SetValue(OutgoingMessageTextColorProperty, value); }
        }

        public FontAttributes OutgoingMessageTimestampFontAttributes
        {
            get { return (FontAttributes)GetValue(OutgoingMessageTimestampFontAttributesProperty); }
            set { SetValue(OutgoingMessageTimestampFontAttributesProperty, value); }
        }

        public string OutgoingMessageTimestampFontFamily
        {
            // Null until a theme names a font for outgoing timestamps.
            get { return (string)GetValue(OutgoingMessageTimestampFontFamilyProperty); }
            set { SetValue(OutgoingMessageTimestampFontFamilyProperty, value); }
        }

        public double OutgoingMessageTimestampFontSize
        {
            get { return (double)GetValue(OutgoingMessageTimestampFontSizeProperty); }
            set { SetValue(OutgoingMessageTimestampFontSizeProperty, value); }
        }

        public Color OutgoingMessageTimestampTextColor
        {
            get { return (Color)GetValue(OutgoingMessageTimestampTextColorProperty); }
            set { SetValue(OutgoingMessageTimestampTextColorProperty, value); }
        }

        public Color SendButtonColor
        {
            // Returns Color.Default until MilaTraSendButtonColor is defined in a reachable
            // dictionary.
            get { return (Color)GetValue(SendButtonColorProperty); }
            set { SetValue(SendButtonColorProperty, value); }
        }

        public Color SendButtonDisabledColor
        {
            // Stored independently of SendButtonColor, so setting one never changes the other.
            get { return (Color)GetValue(SendButtonDisabledColorProperty); }
            set { SetValue(SendButtonDisabledColorProperty, value); }
        }

        public Color SuggestionListBackgroundColor
        {
            get { return (Color)GetValue(SuggestionListBackgroundColorProperty); }
            set { SetValue(SuggestionListBackgroundColorProperty, value); }
        }

        public Color SuggestionListItemBackgroundColor
        {
            get { return (Color)GetValue(SuggestionListItemBackgroundColorProperty); }
            set { SetValue(SuggestionListItemBackgroundColorProperty, value); }
        }

        public Color SuggestionListItemBorderColor
        {
            get { return (Color)GetValue(SuggestionListItemBorderColorProperty); }
            set { SetValue(SuggestionListItemBorderColorProperty, value); }
        }

        public FontAttributes SuggestionListItemFontAttributes
        {
            // Casts back to FontAttributes from the boxed enum stored by SetValue or by the
            // resource.
            get { return (FontAttributes)GetValue(SuggestionListItemFontAttributesProperty); }
            set { SetValue(SuggestionListItemFontAttributesProperty, value); }
        }

        public string SuggestionListItemFontFamily
        {
            get { return (string)GetValue(SuggestionListItemFontFamilyProperty); }
            set { SetValue(SuggestionListItemFontFamilyProperty, value); }
        }

        public double SuggestionListItemFontSize
        {
            get { return (double)GetValue(SuggestionListItemFontSizeProperty); }
            set { SetValue(SuggestionListItemFontSizeProperty, value); }
        }

        public Color SuggestionListItemTextColor
        {
            // Suggestion item text color closes the suggestion group. It is separate from the list
            // and item background colors.
            get { return (Color)GetValue(SuggestionListItemTextColorProperty); }
            set { SetValue(SuggestionListItemTextColorProperty, value); }
        }

        public Color TimeBreakViewBackgroundColor
        {
            // Each of the six time break settings is keyed separately, from
            // MilaTraTimeBreakViewBackgroundColor to MilaTraTimeBreakViewTextColor.
            get { return (Color)GetValue(TimeBreakViewBackgroundColorProperty); }
            set { SetValue(TimeBreakViewBackgroundColorProperty, value); }
        }

        public Color TimeBreakViewBorderColor
        {
            get { return (Color)GetValue(TimeBreakViewBorderColorProperty); }
            set { SetValue(TimeBreakViewBorderColorProperty, value); }
        }

        public FontAttributes TimeBreakViewFontAttributes
        {
            get { return (FontAttributes)GetValue(TimeBreakViewFontAttributesProperty); }
            set { SetValue(TimeBreakViewFontAttributesProperty, value); }
        }

        public string TimeBreakViewFontFamily
        {
            get { return (string)GetValue(TimeBreakViewFontFamilyProperty); }
            set { SetValue(TimeBreakViewFontFamilyProperty, value); }
        }

        public double TimeBreakViewFontSize
        {
            // Defaults to 14 like the other size wrappers. Nothing here links it to the message
            // font sizes.
            get { return (double)GetValue(TimeBreakViewFontSizeProperty); }
            set { SetValue(TimeBreakViewFontSizeProperty, value); }
        }

        public Color TimeBreakViewTextColor
        {
            get { return (Color)GetValue(TimeBreakViewTextColorProperty); }
            set { SetValue(TimeBreakViewTextColorProperty, value); }
        }

        public Color TimePickerBackgroundColor
        {
            get { return (Color)GetValue(TimePickerBackgroundColorProperty); }
            set { SetValue(TimePickerBackgroundColorProperty, value); }
        }

        public Color TimePickerBorderColor
        {
            get { return (Color)GetValue(TimePickerBorderColorProperty); }
            set { SetValue(TimePickerBorderColorProperty, value); }
        }

        public Color TimePickerIconColor
        {
            // Parallels DatePickerIconColor but reads its own key, MilaTraTimePickerIconColor.
            get { return (Color)GetValue(TimePickerIconColorProperty); }
            set { SetValue(TimePickerIconColorProperty, value); }
        }

        public Color TimePickerTextColor
        {
            get { return (Color)GetValue(TimePickerTextColorProperty); }
            set { SetValue(TimePickerTextColorProperty, value); }
        }

        public Color TypingIndicatorBackgroundColor
        {
            get { return (Color)GetValue(TypingIndicatorBackgroundColorProperty); }
            set { SetValue(TypingIndicatorBackgroundColorProperty, value); }
        }

        public FontAttributes TypingIndicatorFontAttributes
        {
            get { return (FontAttributes)GetValue(TypingIndicatorFontAttributesProperty); }
            set { SetValue(TypingIndicatorFontAttributesProperty, value); }
        }

        public string TypingIndicatorFontFamily
        {
            // Null until themed, so the typing indicator text has no chosen font family by
            // default.
            get { return (string)GetValue(TypingIndicatorFontFamilyProperty); }
            set { SetValue(TypingIndicatorFontFamilyProperty, value); }
        }

        public double TypingIndicatorFontSize
        {
            get { return (double)GetValue(TypingIndicatorFontSizeProperty); }
            set { SetValue(TypingIndicatorFontSizeProperty, value); }
        }

        public Color TypingIndicatorTextColor
        {
            // This is the last wrapper. A new style setting needs an identifier with a default of
            // the wrapper's type, a wrapper like this one and an entry in the constructor array.
            get { return (Color)GetValue(TypingIndicatorTextColorProperty); }
            set { SetValue(TypingIndicatorTextColorProperty, value); }
        }
    }
}
