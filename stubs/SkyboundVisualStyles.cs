// Stand-in for Skybound.VisualStyles, a component that gave controls the operating system's
// theme. This plain renderer only asks the system to draw buttons and group boxes.
using System.Windows.Forms;

namespace Skybound.VisualStyles
{
	public class VisualStyleProvider : System.ComponentModel.Component
	{
		public void SetVisualStyleSupport(Control control, bool value)
		{
			if(!value)
			{
				return;
			}
			if(control is ButtonBase)
			{
				((ButtonBase)control).FlatStyle=FlatStyle.System;
			}
			else if(control is GroupBox)
			{
				((GroupBox)control).FlatStyle=FlatStyle.System;
			}
		}
	}
}
