using System;
using System.Collections.Generic;
using System.Linq;

namespace ProtoFlux.Core;

/// <summary>
/// Helper struct which keeps track of information about what causes an output to continuously re-evaluate
/// </summary>
internal struct ChangeSourceInfo
{
    /// <summary>
    /// When true, outputs is always null; Combine refuses to add individual outputs afterwards.
    /// </summary>
    public bool continuous;
    /// <summary>
    /// May be shared with another info's list (Combine can adopt it by reference), so it is copied
    /// before the first mutation unless the caller knows it owns it.
    /// </summary>
    public List<ElementPath<IOutput>> outputs;

    /// <summary>
    /// Returns true if this source actually produces any changes at all
    /// </summary>
    public bool ProducesChanges => continuous || (outputs != null && outputs.Count > 0);

    /// <summary>
    /// Clears the individual outputs and sets the continuous flag to true
    /// </summary>
    public void SetContinuous()
    {
        // Continuous supersedes every individual output, so the list is dropped rather than kept
        // alongside the flag.
        outputs = null;
        continuous = true;
    }

    /// <summary>
    /// Adds an individual output to the current list of outputs
    /// </summary>
    /// <param name="output"></param>
    public void Add(IOutput output)
    {
        // The list may be shared with another info, so it is copied before being mutated.
        bool alloc = false;
        Combine(new ElementPath<IOutput>(output), ref alloc);
    }

    /// <summary>
    /// Combines a single output with this instance of the info
    /// </summary>
    /// <param name="output"></param>
    /// <param name="allocatedList">Determines if the list is already safe to mutate</param>
    /// <exception cref="InvalidOperationException"></exception>
    public void Combine(ElementPath<IOutput> output, ref bool allocatedList)
    {
        if (continuous)
            throw new InvalidOperationException("Cannot add outputs when the changes are already continuous");

        if(outputs == null)
        {
            outputs = new();
            allocatedList = true;
        }
        else if(!allocatedList)
        {
            // Copy-on-write: the list may be the same instance as a cached info's list, so
            // mutating it in place would corrupt that cached entry.
            outputs = new List<ElementPath<IOutput>>(outputs);
            allocatedList = true;
        }
        outputs.Add(output);
    }

    /// <summary>
    /// Combines this info together with another one
    /// </summary>
    /// <param name="other"></param>
    /// <param name="allocatedList">Determines if the list is already safe to mutate</param>
    /// <returns></returns>
    public bool Combine(ChangeSourceInfo other, ref bool allocatedList)
    {
        // If any continuous outputs are found, CombineInputs can end early
        // because the state can never change any more
        if(other.continuous)
        {
            // Returning false tells callers to stop combining further inputs, since nothing can
            // change a continuous state.
            SetContinuous();
            return false;
        }
        else if(other.outputs?.Count > 0)
        {
            if(outputs == null)
            {
                // Adopts the other list by reference without copying; allocatedList stays false so
                // a later add copies it first.
                outputs = other.outputs;
            }
            else
            {
                if (!allocatedList)
                {
                    outputs = new List<ElementPath<IOutput>>(outputs);
                    allocatedList = true;
                }
                outputs.AddRange(other.outputs);
            }
        }
        return true;
    }
    
    /// <inheritdoc/>
    public override string ToString()
    {
        if(continuous)
            return "Continuous";
        if(!ProducesChanges)
            return "No Changes";
        
        // For example, two outputs A and B print as "2 outputs: A, B".
        return $"{outputs?.Count} outputs: {string.Join(", ", outputs)}";
    }
}
