/*
 * Turns a text editor's four local events (editing started, changed and finished, and submit
 * pressed) into calls. OnEditorChanged detaches the four stored handlers from the previous editor.
 * It then subscribes four new ones to the new editor and saves them with it per context, or clears
 * every store when the new editor is null. Each handler only schedules work through the dispatcher
 * on the captured path, and the matching On method then executes its call.
 */
using FrooxEngine;
using FrooxEngine.ProtoFlux;
using ProtoFlux.Core;
using ProtoFlux.Runtimes.Execution;
using System;

namespace ProtoFlux.Runtimes.Execution.Nodes.FrooxEngine.Interaction;

[NodeCategory("Interaction/UI")]
public class TextEditorEvents : VoidNode<FrooxEngineContext>
{
    public readonly GlobalRef<TextEditor> Editor;
    public Call EditingStarted, EditingChanged, EditingFinished, SubmitPressed;

    private ObjectStore<TextEditor> _current;
    /// <summary>
    /// There is one store per event, because each event needs its own delegate instance kept for
    /// removal.
    /// </summary>
    private ObjectStore<Action<TextEditor>> _started, _changed, _finished, _submit;

    public TextEditorEvents()
    {
        Editor = new(this, 0);
    }

    private void OnEditorChanged(TextEditor editor, FrooxEngineContext context)
    {
        var current = _current.Read(context);
        // Reassigning the same editor returns early, leaving the existing subscriptions and stored
        // handlers untouched.
        if (current == editor) return;

        if (current is not null)
        {
            current.LocalEditingStarted -= _started.Read(context);
            current.LocalEditingChanged -= _changed.Read(context);
            current.LocalEditingFinished -= _finished.Read(context);
            current.LocalSubmitPressed -= _submit.Read(context);
        }

        if (editor is not null)
        {
            var path = context.CaptureContextPath();
            context.GetEventDispatcher(out var dispatcher);
            // The editor argument is discarded; every handler runs its call with the context from
            // the dispatcher.
            Action<TextEditor> started = e => dispatcher.ScheduleEvent(path, OnStarted);
            Action<TextEditor> changed = e => dispatcher.ScheduleEvent(path, OnChanged);
            Action<TextEditor> finished = e => dispatcher.ScheduleEvent(path, OnFinished);
            Action<TextEditor> submit = e => dispatcher.ScheduleEvent(path, OnSubmit);
            editor.LocalEditingStarted += started;
            editor.LocalEditingChanged += changed;
            editor.LocalEditingFinished += finished;
            editor.LocalSubmitPressed += submit;

            _current.Write(editor, context);
            _started.Write(started, context);
            _changed.Write(changed, context);
            _finished.Write(finished, context);
            _submit.Write(submit, context);
        }
        else
        {
            _current.Clear(context);
            _started.Clear(context);
            _changed.Clear(context);
            _finished.Clear(context);
            _submit.Clear(context);
        }
    }

    private void OnStarted(FrooxEngineContext context) => EditingStarted.Execute(context);

    private void OnChanged(FrooxEngineContext context) => EditingChanged.Execute(context);

    private void OnFinished(FrooxEngineContext context) => EditingFinished.Execute(context);

    private void OnSubmit(FrooxEngineContext context) => SubmitPressed.Execute(context);
}
