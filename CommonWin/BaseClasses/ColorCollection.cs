/*
 * Keeps Color values in the inherited List store and offers typed add, insert, lookup, removal and
 * array copy over it. The params constructor and the array Add both feed each element through the
 * single-item Add.
 */
using System;
using System.Data.SqlTypes;
using System.Drawing;

using Common.BaseClasses;
using Common.Logging;
using Common.Logging.Logs;

namespace CommonWin.BaseClasses
{
	public class ColorCollection : BaseCollectionBase
	{
		public ColorCollection()
		{
		}

		public ColorCollection(params Color[] objs)
		{
			Add(objs);
		}

		public void Add(Color obj)
		{
			List.Add(obj);
		}

		public void Add(Color[] objs)
		{
			// A null array adds nothing; elements are added in array order.
			if (objs != null)
			{
				int length = objs.Length;
				for (int i=0; i<length; i++)
				{
					Dbg.Log(objs[i], this, "Add", "No object at " + i);
					Add(objs[i]);
				}
			}
		}

		public int IndexOf(Color obj)
		{
			return List.IndexOf(obj);
		}

		public void Insert(int index, Color obj)
		{
			List.Insert(index, obj);
		}

		public void Remove(Color obj)
		{
			List.Remove(obj);
		}

		public bool Contains(Color obj)
		{
			return List.Contains(obj);
		}

		public Color[] ToArray()
		{
			Color[] rslt = new Color[List.Count];
			List.CopyTo(rslt, 0);

			return rslt;
		}
	}
}
