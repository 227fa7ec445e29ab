using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

/// <summary>
/// A Pair is a representation of two values as a single value.
/// </summary>
/// <typeparam name="T0">The type of the first item in the Pair.</typeparam>
/// <typeparam name="T1">The type of the second item in the Pair.</typeparam>
internal sealed class Pair<T0, T1>
{
	#region Private Attributes
	/// <summary>
	/// T0
	/// </summary>
	private readonly T0 _first;
	/// <summary>
	/// T1
	/// </summary>
	private readonly T1 _second;
	#endregion

	#region Constructor
	/// <summary>
	/// Initializes a new instance of the <see cref="Pair&lt;T0, T1&gt;"/> class.
	/// </summary>
	/// <param name="first">The first value.</param>
	/// <param name="second">The second value.</param>
	[DebuggerHidden]
	public Pair(T0 first, T1 second)
	{
		// Both values are fixed at construction, and because the fields are readonly the hash code
		// stays stable while the pair sits in a dictionary.
		_first = first;
		_second = second;
	}
	#endregion

	#region Public Methods
	/// <summary>
	/// Gets T0.
	/// </summary>
	/// <returns>T0</returns>
	public T0 GetFirst()
	{
		return _first;
	}

	/// <summary>
	/// Gets T1.
	/// </summary>
	/// <returns>T1 </returns>
	public T1 GetSecond()
	{
		return _second;
	}
	#endregion

	#region Override
	/// <summary>
	/// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
	/// </summary>
	/// <returns>
	/// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
	/// </returns>
	[DebuggerHidden]
	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(StringDecryptor.DecodeString(-538660569));
		// Null members append nothing, so a pair with null values still formats without throwing.
		builder.Append(_first);
		builder.Append(StringDecryptor.DecodeString(-538660590));
		builder.Append(_second);
		builder.Append(StringDecryptor.DecodeString(-538660486));
		return builder.ToString();
	}

	/// <summary>
	/// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
	/// </summary>
	/// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
	/// <returns>
	/// true if the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>; otherwise, false.
	/// </returns>
	[DebuggerHidden]
	public override bool Equals(object obj)
	{
		// Only a pair with exactly the same type arguments can be equal, and any other type or
		// null gives false.
		Pair<T0, T1> t = obj as Pair<T0, T1>;
		return ((t != null)
			&& (EqualityComparer<T0>.Default.Equals(_first, t._first) && EqualityComparer<T1>.Default.Equals(_second, t._second)));
	}

	/// <summary>
	/// Serves as a hash function for a particular type.
	/// </summary>
	/// <returns>
	/// A hash code for the current <see cref="T:System.Object"></see>.
	/// </returns>
	[DebuggerHidden]
	public override int GetHashCode()
	{
		// The hash combines both members with a seed and a multiplier, so swapping the two values
		// usually changes the result.
		int result = 1626155789;
		// Overflow wraps silently because the code runs unchecked by default, and a null member
		// contributes zero.
		result = (result * -1521134295) + (EqualityComparer<T0>.Default.GetHashCode(_first));
		result = (result * -1521134295) + ((EqualityComparer<T1>.Default.GetHashCode(_second)));
		return result;
	}
	#endregion
}
