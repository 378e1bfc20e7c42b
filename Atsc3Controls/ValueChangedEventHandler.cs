namespace Atsc3Controls
{
    /// <summary>
    /// Handles a control's or a grid cell's new value. The control raises it before it takes the value
    /// and keeps the value only if the handler sets e.Accepted. sender is the control (or cell);
    /// e.Value is the selected object of a combo, a decimal for number controls, a bool for check boxes,
    /// a string for text boxes and the converted value for text cells.
    /// </summary>
    public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
}
