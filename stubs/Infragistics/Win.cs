// Stand-in for the Infragistics library (not served by any registry): the shared Windows Forms
// types the program calls. Layout-only members are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace Infragistics.Shared
{
	public abstract class SubObjectBase : IDisposable
	{
		public object Tag { get; set; }
		public virtual void Dispose() { }
	}

	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		public virtual string Key { get; set; }
	}

	/// <summary>Keeps replacement texts by key.</summary>
	public class ResourceCustomizer
	{
		private readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		public void SetCustomizedString(string name, string value) { strings[name] = value; }
		public string GetCustomizedString(string name) { string s; return strings.TryGetValue(name, out s) ? s : null; }
		public void ResetAllCustomizedStrings() { strings.Clear(); }
	}

	/// <summary>Collection with optional keys, looked up case-insensitively.</summary>
	public class KeyedList<T> : IEnumerable<T>, IEnumerable where T : class
	{
		protected readonly List<T> items = new List<T>();
		protected virtual string KeyOf(T item) { var k = item as KeyedSubObjectBase; return k == null ? null : k.Key; }
		public int Count { get { return items.Count; } }
		public T this[int index] { get { return items[index]; } }
		public T this[string key]
		{
			get
			{
				int i = IndexOf(key);
				if (i < 0) throw new ArgumentException("Key not found: " + key);
				return items[i];
			}
		}
		public int IndexOf(string key)
		{
			if (string.IsNullOrEmpty(key)) return -1;
			return items.FindIndex(x => string.Equals(KeyOf(x), key, StringComparison.OrdinalIgnoreCase));
		}
		public int IndexOf(T item) { return items.IndexOf(item); }
		public bool Exists(string key) { return IndexOf(key) >= 0; }
		public bool Contains(T item) { return items.Contains(item); }
		public T FromKey(string key) { int i = IndexOf(key); return i < 0 ? null : items[i]; }
		public virtual int Add(T item) { items.Add(item); OnChanged(); return items.Count - 1; }
		public void AddRange(IEnumerable list) { foreach (T item in list) Add(item); }
		public virtual void Remove(T item) { items.Remove(item); OnChanged(); }
		public void RemoveAt(int index) { Remove(items[index]); }
		public virtual void Clear() { items.Clear(); OnChanged(); }
		public T[] All { get { return items.ToArray(); } }
		protected virtual void OnChanged() { }
		public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}
}

namespace Infragistics.Win
{
	using Infragistics.Shared;

	public enum DefaultableBoolean { Default, True, False }
	public enum Alpha { Default, UseAlphaLevel, Opaque, Transparent }
	public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop20, GlassTop37, GlassTop50 }
	public enum GradientAlignment { Default, Element, Client, Form, Container }
	public enum BackHatchStyle { Default, None, ForwardDiagonal, BackwardDiagonal, Cross, DiagonalCross, Horizontal, Vertical }
	public enum HAlign { Default, Left, Center, Right }
	public enum VAlign { Default, Top, Middle, Bottom }
	public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
	public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, WindowsVista }
	public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum UIElementBorderStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised, InsetSoft, RaisedSoft, Etched, Rounded1, Rounded1Etched, Rounded4, Rounded4Thick, TwoColor, WindowsVista, SolidAutoErase }
	public enum ValueListSortStyle { None, Ascending, Descending, AscendingByValue, DescendingByValue }
	public enum ValueListDisplayStyle { Default, DisplayText, Picture, DisplayTextAndPicture }
	[Flags]
	public enum AppearancePropFlags : long { None = 0, BackColor = 1, BackColor2 = 2, ForeColor = 4, BorderColor = 8, Image = 16, FontData = 32, AllRender = 0xFFFF, Cursor = 0x10000, AllRenderAndCursor = 0x1FFFF }
	[Flags]
	public enum DrawPhase { None = 0, BeforeDrawElement = 1, BeforeDrawBackColor = 2, AfterDrawElement = 0x1000 }

	/// <summary>Font part of an appearance.</summary>
	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }
		public DefaultableBoolean Italic { get; set; }
		public DefaultableBoolean Underline { get; set; }
		public string Name { get; set; }
		public float SizeInPoints { get; set; }
		public void Reset() { Bold = Italic = Underline = DefaultableBoolean.Default; Name = null; SizeInPoints = 0; }
	}

	/// <summary>Colors and images of an element; the grid and group box read the colors back.</summary>
	public class Appearance : KeyedSubObjectBase, ICloneable
	{
		private readonly HashSet<string> set = new HashSet<string>();
		private Color backColor, backColor2, foreColor, borderColor;
		private Image image;

		public Appearance() { FontData = new FontData(); }
		public Appearance(string key) : this() { Key = key; }
		public Appearance(string key, int id) : this(key) { Id = id; }

		public int Id { get; private set; }
		public Color BackColor { get { return backColor; } set { backColor = value; set.Add("BackColor"); } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; set.Add("BackColor2"); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; set.Add("ForeColor"); } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; set.Add("BorderColor"); } }
		public Color BorderColor3DBase { get; set; }
		public Image Image { get { return image; } set { image = value; set.Add("Image"); } }
		public GradientStyle BackGradientStyle { get; set; }
		public GradientAlignment BackGradientAlignment { get; set; }
		public BackHatchStyle BackHatchStyle { get; set; }
		public Alpha BorderAlpha { get; set; }
		public Alpha ThemedElementAlpha { get; set; }
		public Alpha BackColorAlpha { get; set; }
		public Alpha ImageAlpha { get; set; }
		public short AlphaLevel { get; set; }
		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }
		public HAlign ImageHAlign { get; set; }
		public VAlign ImageVAlign { get; set; }
		public TextTrimming TextTrimming { get; set; }
		public System.Windows.Forms.Cursor Cursor { get; set; }
		public string TextHAlignAsString { get { return TextHAlign.ToString(); } set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); } }
		public string TextVAlignAsString { get { return TextVAlign.ToString(); } set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value); } }
		public FontData FontData { get; private set; }
		public string ForceApplyResources { get; set; }

		/// <summary>
		/// The flags argument is ignored in this stub: it answers true whenever any color or image
		/// setter has run or Bold is not Default. Infragistics checks only the properties named in
		/// the flags, and it also counts properties this stub never tracks.
		/// </summary>
		public bool HavePropertiesBeenSet(AppearancePropFlags flags) { return set.Count > 0 || FontData.Bold != DefaultableBoolean.Default; }
		public bool HasBackColor { get { return set.Contains("BackColor"); } }
		public bool HasForeColor { get { return set.Contains("ForeColor"); } }

		/// <summary>
		/// This stub clears only the tracked colors, the image and the font. Gradient, alpha,
		/// alignment, cursor and the other plain properties keep their values, while the
		/// Infragistics Reset returns every property of the appearance to its default.
		/// </summary>
		public void Reset()
		{
			set.Clear();
			backColor = backColor2 = foreColor = borderColor = Color.Empty;
			image = null;
			FontData.Reset();
		}

		public virtual object Clone()
		{
			var copy = (Appearance)MemberwiseClone();
			copy.FontData = new FontData { Bold = FontData.Bold, Italic = FontData.Italic, Underline = FontData.Underline, Name = FontData.Name, SizeInPoints = FontData.SizeInPoints };
			typeof(Appearance).GetField("set", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(copy, new HashSet<string>(set));
			return copy;
		}
	}

	/// <summary>Appearance that stands for one registered in an <see cref="AppearancesCollection"/> by id.</summary>
	public class LinkedAppearance : Appearance
	{
		public LinkedAppearance(int id) : base(null, id) { }
	}

	public class AppearancesCollection : KeyedList<Appearance>
	{
		public Appearance Add(string key) { var a = new Appearance(key); Add(a); return a; }
		public Appearance FromId(int id) { return items.Find(a => a.Id == id); }
	}

	/// <summary>One entry of a value list: a data value and the text shown for it.</summary>
	public class ValueListItem : KeyedSubObjectBase
	{
		public ValueListItem() { }
		public ValueListItem(object dataValue) : this(dataValue, dataValue == null ? null : dataValue.ToString()) { }
		public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
		public object DataValue { get; set; }
		public string DisplayText { get; set; }
		public Appearance Appearance { get; set; }
		public override string ToString() { return DisplayText; }
	}

	public class ValueListItemsCollection : KeyedList<ValueListItem>
	{
		/// <summary>Adds the item itself (Add(object) would wrap it in another item).</summary>
		public new int Add(ValueListItem item) { return base.Add(item); }
		public ValueListItem Add(object dataValue) { var i = new ValueListItem(dataValue); base.Add(i); return i; }
		public ValueListItem Add(object dataValue, string displayText) { var i = new ValueListItem(dataValue, displayText); base.Add(i); return i; }
		public ValueListItem Add(string key, object dataValue, string displayText) { var i = new ValueListItem(dataValue, displayText) { Key = key }; base.Add(i); return i; }
	}

	/// <summary>List mapping data values to display texts.</summary>
	public class ValueList : KeyedSubObjectBase, IValueList
	{
		public ValueList() { ValueListItems = new ValueListItemsCollection(); SelectedItemIndex = -1; }
		public ValueList(int id) : this() { Id = id; }
		public int Id { get; private set; }
		public ValueListItemsCollection ValueListItems { get; private set; }
		public ValueListSortStyle SortStyle { get; set; }
		public ValueListDisplayStyle DisplayStyle { get; set; }
		public int SelectedItemIndex { get; set; }
		public ValueListItem SelectedItem
		{
			get { return SelectedItemIndex >= 0 && SelectedItemIndex < ValueListItems.Count ? ValueListItems[SelectedItemIndex] : null; }
			set { SelectedItemIndex = value == null ? -1 : ValueListItems.IndexOf(value); }
		}
		public Appearance Appearance { get; set; }
		public int MaxDropDownItems { get; set; }

		public ValueListItem FindByDataValue(object dataValue)
		{
			foreach (var item in ValueListItems)
				if (Equals(item.DataValue, dataValue)) return item;
			return null;
		}

		public string GetText(object dataValue)
		{
			var item = FindByDataValue(dataValue);
			return item != null ? item.DisplayText : null;
		}

		public string GetText(int index) { return ValueListItems[index].DisplayText; }
		public object GetValue(int index) { return index >= 0 && index < ValueListItems.Count ? ValueListItems[index].DataValue : null; }

		public object GetValue(string text, ref int index)
		{
			for (int i = 0; i < ValueListItems.Count; i++)
				if (ValueListItems[i].DisplayText == text) { index = i; return ValueListItems[i].DataValue; }
			index = -1;
			return null;
		}
	}

	public interface IValueList
	{
		string GetText(object dataValue);
		int SelectedItemIndex { get; set; }
		object GetValue(int index);
	}

	public class ValueListsCollection : KeyedList<ValueList>
	{
		public ValueList Add() { var v = new ValueList(); Add(v); return v; }
		public ValueList Add(string key) { var v = new ValueList { Key = key }; Add(v); return v; }
	}

	/// <summary>A drawn piece of a control: its bounds, and the control it belongs to.</summary>
	public class UIElement
	{
		public UIElement(UIElement parent, Rectangle rect) { Parent = parent; Rect = rect; }
		public UIElement Parent { get; private set; }
		public Rectangle Rect { get; set; }
		/// <summary>
		/// In this stub the bounds come back unchanged. In Infragistics the element's border
		/// thickness is taken off Rect.
		/// </summary>
		public Rectangle RectInsideBorders { get { return Rect; } }
		public object Control { get; set; }
		public virtual object GetContext(Type type) { return null; }
		public T GetAncestor<T>() where T : UIElement
		{
			for (var e = Parent; e != null; e = e.Parent)
				if (e is T) return (T)e;
			return null;
		}
	}

	public struct UIElementDrawParams
	{
		public UIElementDrawParams(UIElement element, Graphics graphics) : this() { Element = element; Graphics = graphics; }
		public UIElement Element { get; private set; }
		public Graphics Graphics { get; private set; }
		public Rectangle ElementDrawingRect { get { return Element.Rect; } }
	}

	public interface IUIElementDrawFilter
	{
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	public class UIElementEventArgs : EventArgs
	{
		public UIElementEventArgs(UIElement element) { Element = element; }
		public UIElement Element { get; private set; }
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
