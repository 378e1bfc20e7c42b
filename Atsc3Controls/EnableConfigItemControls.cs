namespace Atsc3Controls
{
    /// <summary>
    /// Tells the owner of a configuration grid which of its item commands (add, remove, move up,
    /// move down, sort) apply to the current selection.
    /// </summary>
    public delegate void EnableConfigItemControls(bool add, bool remove, bool moveUp, bool moveDown, bool sort);
}
