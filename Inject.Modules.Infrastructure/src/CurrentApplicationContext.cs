/*
 * Tracks the current file and coordinates new, open, save and save-as. Each of these is published
 * as a FileRequestEvent for other handlers to carry out. A refresh event subscription marks the
 * context dirty, and that flag decides whether the user is asked to save before another file is
 * loaded or the application closes. Running workflow instances are cancelled and disposed before
 * loading and again on closing. Settings live in a per-user roaming and local configuration
 * section, which is written back on closing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Framework.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Caching;
using Framework.Events;
using Framework.Integration;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Unity;
using Inject.Modules.Infrastructure.Properties;
using Inject.Runtime;

namespace Inject.Modules.Infrastructure
{
    public class CurrentApplicationContext : PrismApplicationContext<CurrentApplicationSettings>, ICurrentApplicationContext
    {
        #region Fields
        private readonly RefreshRequestEventSubscription _Subscription;
        #endregion

        #region Properties
        private RefreshRequestEventSubscription Subscription
        {
            get { return _Subscription; }
        }

        /// <summary>
        /// Stays false until a file has been loaded or saved-as, and nothing here ever resets it.
        /// </summary>
        public bool CanSave { get; private set; }

        /// <summary>
        /// Set by any refresh request. Cleared by save, save-as and the save prompt, and read only
        /// by AskAndSaveCurrentFile.
        /// </summary>
        private bool Dirty { get; set; }

        /// <summary>
        /// Exposes the base Settings through the interface, typed as CurrentApplicationSettings.
        /// </summary>
        CurrentApplicationSettings ICurrentApplicationContext.Settings
        {
            get { return Settings; }
        }
        #endregion

        public CurrentApplicationContext(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, ICacheAdapter cache)
            : base(container, regionManager, eventAggregator, cache, Create())
        {
            _Subscription = new RefreshRequestEventSubscription(eventAggregator);
            Subscription.Subscribe(obj => OnRefresh(obj));
        }

        /// <summary>
        /// Static because it supplies a base constructor argument before any instance exists.
        /// </summary>
        private static ApplicationConfiguration<CurrentApplicationSettings> Create()
        {
            return new ApplicationConfiguration<CurrentApplicationSettings>(
                System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal,
                CurrentApplicationSettings.SectionGroupName,
                CurrentApplicationSettings.SectionName);
        }

        /// <summary>
        /// Any refresh request marks the current file as changed, whatever its payload.
        /// </summary>
        private void OnRefresh(object obj)
        {
            if (!Dirty)
            {
                Dirty = true;
            }
        }

        /// <summary>
        /// Prompts only when a current file is set and changes are pending. A Yes publishes a Save
        /// request for the current file. Either answer clears Dirty, so the same changes are not
        /// offered twice.
        /// </summary>
        private void AskAndSaveCurrentFile()
        {
            if (!string.IsNullOrEmpty(Settings.CurrentFile) && Dirty)
            {
                var result = MessageBox.Show(
                    string.Format(Resources.SaveCurrentFileQuestion, Settings.CurrentFile),
                    Assembly.GetEntryAssembly().GetName().Name,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    EventAggregator.GetEvent<FileRequestEvent>()
                        .Publish(new FileRequest(Settings.CurrentFile, FileRequestType.Save));
                }

                Dirty = false;
            }
        }

        /// <summary>
        /// Asks whether to overwrite and returns true only for Yes. The question shows just the
        /// file name, so a path such as C:\a\b.xml appears as b.xml.
        /// </summary>
        private bool ReplaceExistingFile(string filePath)
        {
            return MessageBox.Show(
                string.Format(Resources.ReplaceExistingFileQuestion, Path.GetFileName(filePath)),
                Assembly.GetEntryAssembly().GetName().Name,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Opens a unit of work and takes the Solution from it. Every workflow marked as running
        /// has its instance cancelled and then disposed.
        /// </summary>
        private void CancelPendingInstances()
        {
            using (var unitOfWork = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                var solution = new Repository<Solution>(unitOfWork).Single();

                foreach (var workflow in solution.Application.Workflows)
                {
                    if (workflow.IsRunning)
                    {
                        ((IDataProcess)workflow.Instance).Cancel();
                        ((IDisposable)workflow.Instance).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Loads an existing file or creates a new one at filePath. Creating over an existing file
        /// needs the user's consent. Declining returns early, after running workflows have already
        /// been cancelled.
        /// </summary>
        public void LoadCurrentFile(string filePath, bool isNew)
        {
            CancelPendingInstances();

            if (isNew && File.Exists(filePath) && !ReplaceExistingFile(filePath))
            {
                return;
            }

            // Keeps the old CanSave so it can be put back if filePath does not become current.
            var canSave = CanSave;
            CanSave = true;
            // The previous file must be offered for saving before the new one is loaded. The shell
            // makes the file current once it is loaded; a file that fails to load leaves the
            // current file, and whether it can be saved, as they were.
            AskAndSaveCurrentFile();

            EventAggregator.GetEvent<FileRequestEvent>()
                .Publish(new FileRequest(filePath, isNew ? FileRequestType.New : FileRequestType.Open));

            // CurrentFile changes only if a handler of the published request set it. If it still
            // differs, for example because loading failed, the earlier CanSave returns: a false
            // stays false.
            if (Settings.CurrentFile != filePath)
                CanSave = canSave;
        }

        /// <summary>
        /// Records filePath as current before publishing SaveAs, which also adds it to the recent
        /// files. From then on CanSave is true.
        /// </summary>
        public void SaveAsCurrentFile(string filePath)
        {
            Dirty = false;
            CanSave = true;
            Settings.CurrentFile = filePath;

            EventAggregator.GetEvent<FileRequestEvent>()
                .Publish(new FileRequest(filePath, FileRequestType.SaveAs));
        }

        /// <summary>
        /// Dirty is cleared before a Save request is published for whatever CurrentFile holds.
        /// </summary>
        public void SaveCurrentFile()
        {
            Dirty = false;

            EventAggregator.GetEvent<FileRequestEvent>()
                .Publish(new FileRequest(Settings.CurrentFile, FileRequestType.Save));
        }

        /// <summary>
        /// Cancels running workflows, offers to save, then persists the configuration, in that
        /// order. Any exception is logged at high priority with its message and stack trace and is
        /// not rethrown, so closing goes on. A failure in an early step skips the later ones,
        /// including Configuration.Save.
        /// </summary>
        public void OnClosing()
        {
            try
            {
                CancelPendingInstances();
                AskAndSaveCurrentFile();
                Configuration.Save();
            }
            catch (Exception ex)
            {
                ServiceLocator.Current.GetInstance<ILoggerFacade>()
                    .Log(string.Concat(ex.Message, Environment.NewLine, ex.StackTrace), Category.Exception, Priority.High);
            }
        }
    }
}
