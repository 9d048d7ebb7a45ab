namespace Mantis
{
	/// <summary>
	/// A value/text pair for drop down lists: the list shows DDText and returns DDValue. Two items
	/// are equal when their values are.
	/// </summary>
	public class ddItem
	{
		private string strValue;
		private string strText;

		public ddItem(string value, string text)
		{
			strValue = value;
			strText = text;
		}

		public string DDValue
		{
			get { return strValue; }
		}

		public string DDText
		{
			get { return strText; }
		}

		public override bool Equals(object obj)
		{
			ddItem other = obj as ddItem;
			return other != null && other.DDValue == DDValue;
		}

		public override int GetHashCode()
		{
			return (DDValue ?? "").GetHashCode();
		}

		public override string ToString()
		{
			return DDText;
		}
	}
}
