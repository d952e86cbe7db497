/// <summary>
/// What the mini-SATI state box reports: an inventory size-up, a finished fusion or a sale.
/// </summary>
public enum BoxState { InventorySizeUp, Fusion, Sell }
