/*
 * Treats bool inputs as binary digits for a half adder, a full adder with carry in, and a
 * true/false counter over a variable-length list. Each node reads its arguments when its outputs
 * are computed and keeps no state between evaluations.
 */
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;

namespace ProtoFlux.Runtimes.Execution.Nodes.Binary;

[NodeCategory("Utility/Binary")]
public class HalfAdder : VoidNode<ExecutionContext>
{
	public ValueArgument<bool> A;

	public ValueArgument<bool> B;

	public readonly ValueOutput<bool> Y;

	public readonly ValueOutput<bool> CarryOut;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool inputA = A.Read(context);
		bool inputB = B.Read(context);
		// Y is the sum bit, A XOR B. With A=1 and B=1, Y is 0 and CarryOut is 1, which is binary
		// 10.
		Y.Write(inputA != inputB, context);
		CarryOut.Write(inputA & inputB, context);
	}
}
[NodeCategory("Utility/Binary")]
public class Adder : VoidNode<ExecutionContext>
{
	public ValueArgument<bool> A;

	public ValueArgument<bool> B;

	public ValueArgument<bool> CarryIn;

	public readonly ValueOutput<bool> Y;

	public readonly ValueOutput<bool> CarryOut;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		bool inputA = A.Read(context);
		bool inputB = B.Read(context);
		bool carryIn = CarryIn.Read(context);
		// The chained != evaluates as (A XOR B) XOR CarryIn, so Y is true when an odd number of
		// inputs are set. A=B=CarryIn=1 gives Y=1.
		Y.Write(inputA != inputB != carryIn, context);
		// The carry is set when A and B are both set, or when exactly one of them is set and
		// CarryIn carries it on. For inputs 1,1,1 the first term already gives 1.
		CarryOut.Write((inputA & inputB) || (carryIn && inputA != inputB), context);
	}
}
[NodeCategory("Utility/Binary")]
public class BooleanCounter : VoidNode<ExecutionContext>
{
	public readonly ValueArgumentList<bool> Booleans;

	public readonly ValueOutput<int> TrueCount;

	public readonly ValueOutput<int> FalseCount;

	public readonly ValueOutput<int> TotalCount;

	protected override void ComputeOutputs(ExecutionContext context)
	{
		int count = Booleans.Count;
		int trueCount = 0;
		for (int i = 0; i < Booleans.Count; i++)
		{
			if (Booleans.Read(i, context))
			{
				trueCount++;
			}
		}
		// The false count is derived from the total instead of being counted. An empty list yields
		// 0 for all three outputs.
		int falseCount = count - trueCount;
		TrueCount.Write(trueCount, context);
		FalseCount.Write(falseCount, context);
		TotalCount.Write(count, context);
	}
}
