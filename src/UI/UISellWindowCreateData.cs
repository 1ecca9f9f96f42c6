using System;

/// <summary>
/// tableId is the fish to sell; yesCallback runs when the sale is confirmed.
/// </summary>
public class UISellWindowCreateData : UIGameWindowCreateData
{
    public int tableId;
    public Action yesCallback;
}
