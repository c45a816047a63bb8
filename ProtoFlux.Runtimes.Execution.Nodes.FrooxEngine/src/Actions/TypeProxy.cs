/*
 * Proxy that keeps a last-seen Type in a synced SyncType and exposes it through
 * ILastValueProxy<Type>.
 */
using System;
using System.ComponentModel.Design;
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Actions
{
	[Category(new string[]
	{
		"Hidden"
	})]
	public class TypeProxy : ProtoFluxEngineProxy, ILastValueProxy<Type>
	{
		public SyncType Last;

		// An explicit implementation avoids a clash with the public field of the same name; it
		// reads and writes the field's Value.
		Type ILastValueProxy<Type>.Last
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
			this.Last = new SyncType();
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

		public static TypeProxy __New()
		{
			return new TypeProxy();
		}
	}
}
