// Runtime stand-in (part of the 4GL runtime stand-in, see README): a DataStore's .Object, through which the code
// reads and writes columns by dot notation (ds.Object.column[row]), and the web DataWindow controls src names only
// as types.
namespace Sybase.PowerBuilder
{
	public partial class PBDWObject : PBExtObject
	{
		readonly PBDataStore owner;
		internal PBDWObject(PBDataStore owner) { this.owner = owner; }

		protected override object GetProperty(string name, PBUnboundedLongArray index) => owner.GetDotItem(name, index);
		protected override void SetProperty(string name, PBUnboundedLongArray index, object value) => owner.SetDotItem(name, index, value);
	}
}

namespace Sybase.PowerBuilder.Web
{
	/// <summary>A DataWindow control: a structure field and a generic constraint name it; nothing is called on it.</summary>
	public partial class PBDataWindow : PBPowerObject { }

	/// <summary>A drop-down list box control: a generic method fills its items and sets its text.</summary>
	public partial class PBDropDownListBox : PBPowerObject
	{
		readonly System.Collections.Generic.List<PBString> items = new System.Collections.Generic.List<PBString>();
		public PBString Text = PBString.DefaultValue;

		/// <summary>Appends an item; gives its position.</summary>
		public PBInt AddItem(PBString item)
		{
			items.Add(item is null ? PBString.Null : item.Clone());
			return new PBInt(items.Count);
		}
	}
}
