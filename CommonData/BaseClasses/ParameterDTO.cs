using System;

using Common.BaseClasses;
using Common.Converter;
using Common.Logging;

namespace CommonData.BaseClasses
{
	/// <summary>
	/// Delegate to represent an explicit getter for a DTO.
	/// </summary>
	public delegate object ParameterValueGetter();

	/// <summary>
	/// Delegate to represent an explicit setter for a DTO.
	/// </summary>
	public delegate void ParameterValueSetter(object value);
}
