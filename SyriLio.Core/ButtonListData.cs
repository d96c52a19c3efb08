/*
 * Holds name, text, tag and level for one list entry; DB passes level 0.
 */
namespace SyriLio.Core {
	public class ButtonListData {
		public string Name;
		public string Text;
		public string Tag;
		public int Level;

		public ButtonListData(string name, string text, string tag, int level) {
			Name = name;
			Text = text;
			Tag = tag;
			Level = level;
		}
	}
}
