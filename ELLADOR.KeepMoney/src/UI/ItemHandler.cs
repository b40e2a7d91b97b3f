namespace ELLADOR.KeepMoney.UI
{
    /// <summary>
    /// 处理任务条目的委托
    /// </summary>
    public delegate void ItemHandler(ListViewItemGtd item);
}
