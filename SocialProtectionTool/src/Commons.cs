/*
 * Declares two void delegate types: one taking any arguments, one taking a DynamicControl.
 */
using BelvaRio.Forms;

namespace SocialProtectionTool
{
	public delegate void ControlFactory(params object[] args);

	public delegate void AddControl(DynamicControl control);
	
}
