/*
 * Unit tests for the shared library: the theme manager's event order and palette colours, the
 * colour arithmetic helpers, the default string format and alignment mapping, the reflection-based
 * serialization helpers, and the Margins type converter. ThemeManager.Theme and
 * Office2007ThemeColors.ThemeVariation are static and shared by the whole process, so any test
 * that changes them sets them back at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Talterex.WinForms.Common;
using Talterex.WinForms.Common.Design;
using Talterex.WinForms.Common.Themes;
using Xunit;

namespace Talterex.Tests
{
	public class ThemeManagerTests
	{
		[Fact]
		public void SettingTheThemeNotifiesThePalettesBeforeThePublicListeners()
		{
			// Both handlers append to one list, so the order of its entries records the order in
			// which the two events fired.
			List<string> calls = new List<string>();
			EventHandler prioritized = (s, e) => calls.Add("prioritized");
			EventHandler listener = (s, e) => calls.Add("public");
			ThemeManager.ThemeChanged += listener;
			ThemeManager.ThemeChangedPrioritized += prioritized;
			try
			{
				ThemeManager.Theme = PaintTheme.PaintRuntimeThemeOffice2007;
				Assert.Equal(PaintTheme.PaintRuntimeThemeOffice2007, ThemeManager.Theme);
				// Prioritized handlers run before the public ones, and the expected list has
				// exactly two entries, so each event must fire once per assignment.
				Assert.Equal(new[] { "prioritized", "public" }, calls);
			}
			finally
			{
				// The handlers are detached before the theme is reset, so resetting to System adds
				// no entries and no lambdas stay attached to the static events for later tests.
				ThemeManager.ThemeChanged -= listener;
				ThemeManager.ThemeChangedPrioritized -= prioritized;
				ThemeManager.Theme = PaintTheme.System;
			}
		}

		[Fact]
		public void PalettesGiveTheirColours()
		{
			// In the XP palette the pressed and selected backgrounds are the same colour, and the
			// pressed frame uses the system highlight colour.
			Assert.Equal(OfficeXPThemeColors.PressedItemBackground, OfficeXPThemeColors.SelectedItemBackground);
			Assert.Equal(SystemColors.Highlight, OfficeXPThemeColors.PressedItemFrame);
			// The palette is used only through its static members, and its constructor throws
			// ApplicationException.
			Assert.Throws<ApplicationException>(() => new OfficeXPThemeColors());

			// The 2007 palette reads the static ThemeVariation. RegularButtonTopGradientBegin
			// gives one value for Blue and another for Black, so the variation must be set before
			// any colour is read.
			Office2007ThemeColors.ThemeVariation = Office2007ThemeColors.Office2007ThemeVariation.Blue;
			Assert.Equal(Color.FromArgb(227, 239, 255), Office2007ThemeColors.RegularButtonTopGradientBegin);
			Office2007ThemeColors.ThemeVariation = Office2007ThemeColors.Office2007ThemeVariation.Black;
			Assert.Equal(Color.FromArgb(76, 83, 92), Office2007ThemeColors.BarFrameBorder);
			Assert.Equal(Color.FromArgb(240, 241, 242), Office2007ThemeColors.RegularButtonTopGradientBegin);
			Assert.Equal(0.4f, Office2007ThemeColors.MarginPoint);
			// Set back to Default so later tests that paint in the 2007 look do not get the Black
			// colours.
			Office2007ThemeColors.ThemeVariation = Office2007ThemeColors.Office2007ThemeVariation.Default;
		}
	}

	public class ColorManagerTests
	{
		[Fact]
		public void LightColorBlendsByPercentOrPerMille()
		{
			// Blending 200 grey with 100 grey at 50 percent or at 500 per mille gives the same
			// midpoint, 150, in each channel.
			Assert.Equal(Color.FromArgb(150, 150, 150), ColorManager.LightColor(Color.FromArgb(200, 200, 200), Color.FromArgb(100, 100, 100), 50));
			Assert.Equal(Color.FromArgb(150, 150, 150), ColorManager.LightColor(Color.FromArgb(200, 200, 200), Color.FromArgb(100, 100, 100), 500));
			// A weight of 2000 is refused with ArgumentException.
			Assert.Throws<ArgumentException>(() => ColorManager.LightColor(Color.White, Color.Black, 2000));
		}

		[Fact]
		public void DistancesAndWidths()
		{
			// ColorWidth turns 10 into 15 when the first argument is 110, but leaves it at 10 when
			// the first argument is 300. Values are compared to six decimal places.
			Assert.Equal(1.5 * 10, ColorManager.ColorWidth(110, 10), 6);
			Assert.Equal(10, ColorManager.ColorWidth(300, 10), 6);
			Assert.Equal(0, ColorManager.ColorDelta(Color.Red, Color.Red));
			Assert.Equal(440.85, ColorManager.Length(Color.White, Color.Black), 2);
			// LongColor is true for white against black at threshold 35, and false for two equal
			// greys.
			Assert.True(ColorManager.LongColor(Color.White, Color.Black, true, 35));
			Assert.False(ColorManager.LongColor(Color.Gray, Color.Gray, false, 35));
			// Normalize clamps into the range 0 to its second argument, so -3 becomes 0 and 12
			// becomes 10.
			Assert.Equal(0, ColorManager.Normalize(-3, 10));
			Assert.Equal(10, ColorManager.Normalize(12, 10));
		}

		[Fact]
		public void MixOfficeColorChangesOnlyColoursThatAreTooClose()
		{
			Color far = Color.Blue;
			// Blue against a white background is far enough apart at threshold 30, so the ref
			// argument comes back unchanged.
			ColorManager.MixOfficeColor(ref far, Color.White, Color.Blue, 30);
			Assert.Equal(Color.Blue, far);

			Color close = Color.FromArgb(200, 200, 200);
			// A 200 grey against a 205 grey is too close, so MixOfficeColor rewrites the colour.
			// Only the change is asserted, not the new value.
			ColorManager.MixOfficeColor(ref close, Color.FromArgb(205, 205, 205), Color.FromArgb(200, 200, 200), 30);
			Assert.NotEqual(Color.FromArgb(200, 200, 200), close);
		}
	}

	public class StringFormatManagerTests
	{
		[Fact]
		public void TheDefaultFormatIsACopy()
		{
			// GetDefaultStringFormat returns a new object on each call, so changing Alignment on
			// one result leaves the next call at Near.
			StringFormat format = StringFormatManager.GetDefaultStringFormat();
			Assert.Equal(StringAlignment.Near, format.Alignment);
			Assert.Equal(StringAlignment.Center, format.LineAlignment);
			Assert.Equal(StringTrimming.EllipsisCharacter, format.Trimming);
			Assert.Equal(StringFormatFlags.NoClip, format.FormatFlags);
			format.Alignment = StringAlignment.Far;
			Assert.Equal(StringAlignment.Near, StringFormatManager.GetDefaultStringFormat().Alignment);
		}

		[Fact]
		public void ContentAlignmentMirrorsOnlyTheHorizontalSide()
		{
			StringFormat format = StringFormatManager.GetDefaultStringFormat();
			// BottomRight maps to Far on both axes.
			StringFormatManager.SetContentAlignment(ref format, ContentAlignment.BottomRight);
			Assert.Equal(StringAlignment.Far, format.Alignment);
			Assert.Equal(StringAlignment.Far, format.LineAlignment);
			// With the true flag only the horizontal side is mirrored: TopLeft becomes Far across
			// but stays Near down, and MiddleCenter stays Center.
			StringFormatManager.SetContentAlignment(ref format, ContentAlignment.TopLeft, true);
			Assert.Equal(StringAlignment.Far, format.Alignment);
			Assert.Equal(StringAlignment.Near, format.LineAlignment);
			StringFormatManager.SetContentAlignment(ref format, ContentAlignment.MiddleCenter, true);
			Assert.Equal(StringAlignment.Center, format.Alignment);
		}
	}

	public class SerializationSupportTests
	{
		/// <summary>
		/// Item holds one member of each kind the serializer must store, convert or skip: a
		/// property at its DefaultValue, a Size, an Image, a Margins left null, an indexer, an
		/// XmlIgnore property, a read-only property, a public field, a NonSerialized field and an
		/// event.
		/// </summary>
		public class Item
		{
			[DefaultValue("none")] public string Name { get; set; }
			public string Title { get; set; }
			public Size Size { get; set; }
			public Image Picture { get; set; }
			public int Count { get; set; }
			public Margins Margins { get; set; }
			public string this[int index] { get { return null; } set { } }
			[XmlIgnore] public string Ignored { get; set; }
			public string ReadOnly { get { return "r"; } }
			public int field;
			[NonSerialized] public int transientField;
			public event EventHandler Changed;
		}

		static SerializationInfo NewInfo()
		{
			// The FormatterConverter lets GetValue convert stored entries to the type the caller
			// asks for.
			return new SerializationInfo(typeof(Item), new FormatterConverter());
		}

		[Fact]
		public void PropertiesRoundTripSkippingDefaultsAndIgnoredOnes()
		{
			Item item = new Item { Name = "none", Title = "t", Size = new Size(4, 5), Picture = new Bitmap(2, 3), Ignored = "x", Count = 3 };
			SerializationInfo info = NewInfo();
			// The result leaves out Name, which equals its DefaultValue, as well as the XmlIgnore
			// and read-only properties. Size is stored as a string, not as a Size.
			SerializationSupport.GenerateObjectDataByProperties(item, info, false, true);
			List<string> names = new List<string>();
			foreach (SerializationEntry entry in info)
				names.Add(entry.Name);
			Assert.DoesNotContain("Name", names);
			Assert.DoesNotContain("Ignored", names);
			Assert.DoesNotContain("ReadOnly", names);
			Assert.IsType<string>(info.GetValue("Size", typeof(object)));

			Item copy = new Item();
			// Applying the info to a new Item turns the strings back into values: Size(4, 5) and
			// the 2 by 3 bitmap come through, and Margins stays null.
			SerializationSupport.ApplySerializationInfoToObjectByProperties(copy, info, false);
			Assert.Equal("t", copy.Title);
			Assert.Equal(new Size(4, 5), copy.Size);
			Assert.Equal(new Size(2, 3), copy.Picture.Size);
			Assert.Equal(3, copy.Count);
			Assert.Null(copy.Margins);

			// An entry that matches no property makes the apply step throw SerializationException,
			// and the message names that entry.
			info.AddValue("Missing", 1);
			Assert.Contains("Missing", Assert.Throws<SerializationException>(() => SerializationSupport.ApplySerializationInfoToObjectByProperties(new Item(), info, false)).Message);
		}

		[Fact]
		public void FieldsRoundTripWithoutNonSerializedOnesAndEvents()
		{
			Item item = new Item { field = 7, transientField = 8 };
			item.Changed += delegate { };
			SerializationInfo info = NewInfo();
			// The field-based pair copies public fields but not the NonSerialized one, which stays
			// 0, and the attached event handler does not break the round trip.
			SerializationSupport.GenerateObjectData(item, info);
			Item copy = new Item();
			SerializationSupport.ApplySerializationInfoToObject(copy, info);
			Assert.Equal(7, copy.field);
			Assert.Equal(0, copy.transientField);
			// An info compared with itself shows no difference, and compared with an empty info it
			// shows one.
			Assert.False(SerializationSupport.CheckSerializationDataDifferent(info, info));
			Assert.True(SerializationSupport.CheckSerializationDataDifferent(info, NewInfo()));
		}

		[Fact]
		public void ImagesAndIconsBecomeStringsAndBack()
		{
			// A null image gives a null string, and images and icons keep their size through a
			// round trip to a string and back.
			Assert.Null(SerializationSupport.ImageToString(null));
			Assert.Equal(new Size(5, 6), SerializationSupport.StringToImage(SerializationSupport.ImageToString(new Bitmap(5, 6))).Size);
			Icon icon = new Icon(SystemIcons.Application, 16, 16);
			Assert.Equal(icon.Size, SerializationSupport.StringToIcon(SerializationSupport.IconToString(icon)).Size);
		}
	}

	public class MarginsConverterTests
	{
		[Fact]
		public void MarginsConvertToAndFromTextAndInstanceDescriptor()
		{
			// TypeDescriptor finds MarginsConverter for Margins. It reads text as left; top;
			// right; bottom and writes the same text back. Its InstanceDescriptor form, which
			// designer code generation uses, builds an equal Margins when invoked.
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(Margins));
			Assert.IsType<MarginsConverter>(converter);
			Margins margins = (Margins)converter.ConvertFrom("1; 2; 3; 4");
			Assert.Equal("1; 2; 3; 4", converter.ConvertTo(margins, typeof(string)));
			Margins copy = (Margins)((InstanceDescriptor)converter.ConvertTo(margins, typeof(InstanceDescriptor))).Invoke();
			Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { copy.LeftMargin, copy.TopMargin, copy.RightMargin, copy.BottomMargin });
		}

		[Theory]
		[InlineData("1; 2; 3", "Invalid input string.")]
		[InlineData("1; x; 3; 4", "Number format error")]
		[InlineData("1; 2; 3; 99999999999", "overflow")]
		public void BadTextIsRefused(string text, string message)
		{
			// Each bad text throws ArgumentException whose message contains the given fragment:
			// three parts instead of four, a part that is not a number, and a value too large for
			// an int.
			Assert.Contains(message, Assert.Throws<ArgumentException>(() => new MarginsConverter().ConvertFrom(text)).Message);
		}
	}
}
