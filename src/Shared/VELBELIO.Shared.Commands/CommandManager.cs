using System;
using System.Collections.Generic;

namespace VELBELIO.Shared.Commands
{
    /// <summary>
    /// The undo history of the open tree: every change records how to take it back, so that
    /// Undo(bookmark) restores the tree as it was when the bookmark was taken.
    /// </summary>
    public class CommandManager
    {
        private readonly List<Action> _undoActions = new List<Action>();
        private bool _undoing;

        /// <summary>The manager of the tree opened last; the command scopes record into it.</summary>
        public static CommandManager Current { get; private set; }

        public CommandManager()
        {
            Current = this;
        }

        /// <summary>A point in the history.</summary>
        public class Bookmark
        {
            internal Bookmark(int position)
            {
                Position = position;
            }

            internal int Position { get; }
        }

        public Bookmark GetBookmark()
        {
            return new Bookmark(_undoActions.Count);
        }

        /// <summary>Records how to take back a change that was just made.</summary>
        public void Record(Action undo)
        {
            if (!_undoing)
            {
                _undoActions.Add(undo);
            }
        }

        /// <summary>Takes back every change recorded after the bookmark, newest first.</summary>
        public void Undo(Bookmark bookmark, bool includeNested)
        {
            _undoing = true;
            try
            {
                while (_undoActions.Count > bookmark.Position)
                {
                    Action undo = _undoActions[_undoActions.Count - 1];
                    _undoActions.RemoveAt(_undoActions.Count - 1);
                    undo();
                }
            }
            finally
            {
                _undoing = false;
            }
        }
    }

    /// <summary>A named scope around changes that belong to one command; the name only labels the code.</summary>
    public class CommandBoundary : IDisposable
    {
        public CommandBoundary(string name)
        {
        }

        public void Dispose()
        {
        }
    }
}
