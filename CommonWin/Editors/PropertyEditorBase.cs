/*
 * A type editor that offers no editing UI and paints no value, so a property that uses it keeps
 * its value.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;

namespace CommonWin.Editors
{
/// <summary>
/// Summary for PropertyEditorBase.
/// </summary>
public class PropertyEditorBase : System.Drawing.Design.UITypeEditor
{

    /// <summary>
    /// Defualt Constructor
    /// </summary>
    public PropertyEditorBase()
	{
    }

	public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object val)
	{
		System.ComponentModel.PropertyDescriptor pd = context.PropertyDescriptor;
		System.ComponentModel.IComponent ic = context.Instance as System.ComponentModel.IComponent;

		// Returns the incoming value as it is, so the edit changes nothing.
		return val;
	}

	public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext ctx)
	{
		return (false);
	}

	public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext ctx)
	{
		// None tells the property grid to show no button or drop-down for the property.
		return(UITypeEditorEditStyle.None);
	}
}
}
