/*
 * Handler for list-changed notifications, carrying the sender and plain EventArgs with no extra
 * data.
 */
using System;

namespace CommonWin.Controls.Standard.Panels {
	public delegate void ListChangedEventHandler(object sender, EventArgs e);
}
