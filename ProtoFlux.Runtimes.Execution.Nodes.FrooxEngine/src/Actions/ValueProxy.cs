/*
 * Proxy that keeps a last-seen value of type T in a synced Sync<T> and exposes it through
 * ILastValueProxy<T>.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;
using System.ComponentModel.Design;
using FrooxEngine;
using FrooxEngine.ProtoFlux;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
	[Category(new string[]
	{
		"Hidden"
	})]
	public class ValueProxy<T> : ProtoFluxEngineProxy, ILastValueProxy<T>
	{
		public Sync<T> Last;

		// An explicit implementation avoids a clash with the public field of the same name; it
		// reads and writes the field's Value.
		T ILastValueProxy<T>.Last
		{
			get
			{
				return this.Last.Value;
			}
			set
			{
				this.Last.Value = value;
			}
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			this.Last = new Sync<T>();
		}

		// The five inherited members occupy indices 0 to 4, and Last follows at 5.
		public override ISyncMember GetSyncMember(int index)
		{
			switch (index)
			{
			case 0:
				return this.persistent;
			case 1:
				return this.updateOrder;
			case 2:
				return this.EnabledField;
			case 3:
				return this.Node;
			case 4:
				return this.Path;
			case 5:
				return this.Last;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		public static ValueProxy<T> __New()
		{
			return new ValueProxy<T>();
		}
	}
}
