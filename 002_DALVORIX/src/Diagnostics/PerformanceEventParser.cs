/*
 * Maps PerformanceEvent values to display strings through a single switch in a static method. Each
 * listed case returns a fixed literal, and any other value falls back to the enum's own text, so
 * every input produces a non-null string.
 */
namespace DALVORIX.Diagnostics
{
    public static class PerformanceEventParser
    {
        /// <summary>
        /// Callers that match or log by text should use the returned strings, not the member names,
        /// because a few listed literals differ from their names.
        /// </summary>
        public static string GetMessageForEvent(PerformanceEvent performanceEvent)
        {
            switch (performanceEvent)
            {
                case PerformanceEvent.ActivateMenuBar:
                    return "ActivateMenuBar";

                case PerformanceEvent.ActivateToolBar:
                    return "ActivateToolBar";

                case PerformanceEvent.AddClrDataSource:
                    return "AddClrDataSource";

                case PerformanceEvent.AddEventHandler:
                    return "AddEventHandler";

                case PerformanceEvent.AddEventHandlerMethod:
                    return "AddEventHandlerMethod";

                case PerformanceEvent.AddXmlDataSource:
                    return "AddXmlDataSource";

                case PerformanceEvent.AdjustZoom:
                    return "AdjustZoom";

                case PerformanceEvent.AdornElements:
                    return "AdornElements";

                case PerformanceEvent.ApplicationStartup:
                    return "ApplicationStartup";

                case PerformanceEvent.ApplicationWindowConstructor:
                    return "ApplicationWindowConstructor";

                case PerformanceEvent.ApplyResource:
                    return "AppluResource";

                case PerformanceEvent.BuildProjectWithMSBuild:
                    return "BuildProjectWithMSBuild";

                case PerformanceEvent.ChangeViewMode:
                    return "ChangeViewMode";

                case PerformanceEvent.ColorChanged:
                    return "ColorChanged";

                case PerformanceEvent.CommandExecute:
                    return "CommandExecute";

                case PerformanceEvent.ConfigurationServiceLoad:
                    return "ConfigurationServiceLoad";

                case PerformanceEvent.ConfigurationServiceSave:
                    return "ConfigurationServiceSave";

                case PerformanceEvent.ContextMenuRender:
                    return "ContextMenuRender";

                case PerformanceEvent.CopyElements:
                    return "CopyElements";

                case PerformanceEvent.CreateElement:
                    return "CreateElement";

                case PerformanceEvent.CreateFileWatcher:
                    return "CreateFileWatcher";

                // The returned text has a space in it, so it differs from the member name.
                case PerformanceEvent.OpenDocument:
                    return "Open Document";

                case PerformanceEvent.ShowSplashScreen:
                    return "ShowSplashScreen";

                // This returns "Show MainWindow" with a space, so it also differs from the member
                // name.
                case PerformanceEvent.ShowMainWindow:
                    return "Show MainWindow";

                case PerformanceEvent.CreateReportView:
                    return "CreateReportView";

                // Concatenating with an empty string calls the enum's ToString, so a member
                // without a case here yields its declared name, for example its exact identifier.
                default:
                    return ("" + performanceEvent);
            }
        }

    } // End class

} // End namespace
