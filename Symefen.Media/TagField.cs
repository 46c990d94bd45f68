/*
 * Wraps one tag value with its name, type, position and user read-only flag, and sets a changed
 * flag when a different value is assigned.
 */
using System;
namespace Symefen.Media
{
	public class TagField
	{
		int index;
		string name;
		internal bool changed;
		internal object data;
		Type dataType;
		bool readOnlyForUser;

		public TagField(string Name,Type DataType,int Index,bool UserReadOnly)
		{
			name=Name;
			dataType=DataType;
			index=Index;
			readOnlyForUser=UserReadOnly;
		}
		public bool Changed
		{
			get{return changed;}
		}
		public object Data
		{
			// A stored DBNull reads back as null.
			get{return System.DBNull.Value.Equals(data)?null:data;}
			set{
				// Object operands compare by reference, so a freshly boxed equal number still
				// counts as a change.
				if (data!=value)
				{
					data=value;
					changed=true;
				}
			}
		}
		public int Index
		{
			get{return index;}
		}
		public string Name
		{
			get{return name;}
		}
		public Type DataType
		{
			get{return dataType;}
		}
		public bool ReadOnlyForUser
		{
			get{return readOnlyForUser;}
		}
	}
}
