namespace Common.Util
{
	/// <summary>
	/// Provides an interface of user control 'view' 'edit' 'invisible' modes
	/// </summary>
	public interface IVisualModeUser
	{
		/// <summary>
		/// Sets the access mode of this and each child items - not the control itself - in order to
		/// change the state of a full form/screen with all controls, see Form.SetAccess(mode).
		/// That method ties a lot of these together to get the Form as a whole updated with a minimum
		/// number of screen updates [since we don't normally set parent.visible = false then open a new
		/// child container, but a scheme like that would make this much less relevant - no real need for this then]
		/// </summary>
		/// <param name="mode">the new mode to set the access to</param>
		void SetVisualMode(VisualMode mode);

		/// <summary>
		/// Handles propagation of one or more 'inter related' controls could change state if the access mode of the
		/// parent changed.  Mainly this is called from the Form impl of this interface, but any of the child controls
		/// that have InterConnectedControl children would use this method to communicate any inner changes, or a hierarchical
		/// propagation of these changes would work too.
		/// </summary>
		void OnVisualModeOfParentChanged();

		/// <summary>
		/// While clearly not an aspect of a visual mode user, this was required in some contexts and this class was the most
		/// logical one to place it.  Hence this class now has two method implementations, one unrelated to the premise or reason for 
		/// it being here.
		/// </summary>
		/// <returns>the name of the underlying object, or null by convention</returns>
		string GetName();

		/// <summary>
		/// While clearly not an aspect of a visual mode user, this was required in some contexts and this class was the most
		/// logical one to place it.  Hence this class now has two method implementations, one unrelated to the premise or reason for 
		/// it being here.
		/// </summary>
		/// <param name="name"></param>
		void SetName(string name);
	}
}
