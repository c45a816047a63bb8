/*
 * Proxy that keeps a last-seen reference to a world element in a synced SyncRef and exposes it
 * through ILastValueProxy<T>.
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
	public class RefProxy<T> : ProtoFluxEngineProxy, ILastValueProxy<T> where T : class, IWorldElement
	{
		public SyncRef<T> Last;

		// An explicit implementation avoids a clash with the public field of the same name; it
		// reads and writes the reference's Target.
		T ILastValueProxy<T>.Last
		{
			get
			{
				return this.Last.Target;
			}
			set
			{
				this.Last.Target = value;
			}
		}

		protected override void InitializeSyncMembers()
		{
			base.InitializeSyncMembers();
			this.Last = new SyncRef<T>();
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

		public static RefProxy<T> __New()
		{
			return new RefProxy<T>();
		}
	}
}
