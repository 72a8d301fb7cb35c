/*
 * Lists named performance events covering startup, windows, menus, documents, configuration load
 * and save, and editing actions. The members have no explicit values, so their integers follow
 * declaration order from zero, and inserting one shifts every member after it.
 */
namespace DALVORIX.Diagnostics
{
    /// <summary>
    /// 性能事件
    /// </summary>
    public enum PerformanceEvent
    {
        ActivateMenuBar,
        ActivateToolBar,
        AddClrDataSource,
        AddEventHandler,
        AddEventHandlerMethod,
        AddXmlDataSource,
        AdjustZoom,
        AdornElements,
        ApplicationStartup,
        ApplicationWindowConstructor,
        ApplyResource,
        BuildProjectWithMSBuild,
        ChangeViewMode,
        ColorChanged,
        CommandExecute,
        ConfigurationServiceLoad,
        ConfigurationServiceSave,
        ContextMenuRender,
        CopyElements,
        CreateElement,
        CreateFileWatcher,
        OpenDocument,
        ShowSplashScreen,
        ShowMainWindow,
        CreateReportView
    }
}
