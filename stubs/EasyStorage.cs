/*
 * Replacement for the EasyStorage save-device library, which cannot be had here. It stores each
 * file on disk, under the user's local application-data folder, in one folder per container.
 * A callback is handed a MemoryStream: Save writes its bytes to the file after the callback, and
 * Load fills it from the file before the callback, so the callback may close the stream itself.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public enum Language
    {
        English,
    }

    public enum SaveDeviceEventResponse
    {
        Nothing,
        Force,
    }

    public delegate void FileAction(Stream stream);

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public static class EasyStorageSettings
    {
        public static Language[] SupportedLanguages { get; private set; }

        public static void SetSupportedLanguages(params Language[] languages)
        {
            SupportedLanguages = languages;
        }
    }

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        bool FileExists(string containerName, string fileName);
        void SaveAsync(string containerName, string fileName, FileAction action);
        void Load(string containerName, string fileName, FileAction action);
    }

    public abstract class SaveDevice : GameComponent, IAsyncSaveDevice
    {
        protected string rootFolder;

        public event EventHandler DeviceSelected;
        /// <summary>
        /// Never raised in this stub, and neither is DeviceDisconnected, unlike EasyStorage, which
        /// raises them when the player cancels the device selector or the storage device goes away.
        /// </summary>
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;

        protected SaveDevice()
            : base(null)
        {
        }

        public bool IsReady
        {
            get { return rootFolder != null; }
        }

        protected void OnDeviceSelected()
        {
            if (DeviceSelected != null)
                DeviceSelected(this, EventArgs.Empty);
        }

        string PathOf(string containerName, string fileName)
        {
            return Path.Combine(rootFolder, containerName, fileName);
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(PathOf(containerName, fileName));
        }

        /// <summary>
        /// Runs the callback and writes the file before it returns, unlike EasyStorage, whose
        /// SaveAsync does this work on another thread.
        /// </summary>
        public void SaveAsync(string containerName, string fileName, FileAction action)
        {
            MemoryStream stream = new MemoryStream();
            action(stream);
            Directory.CreateDirectory(Path.Combine(rootFolder, containerName));
            File.WriteAllBytes(PathOf(containerName, fileName), stream.ToArray());
        }

        public void Load(string containerName, string fileName, FileAction action)
        {
            MemoryStream stream = new MemoryStream();
            byte[] data = File.ReadAllBytes(PathOf(containerName, fileName));
            stream.Write(data, 0, data.Length);
            stream.Position = 0;
            action(stream);
        }
    }

    public class SharedSaveDevice : SaveDevice
    {
        bool prompting;

        public void PromptForDevice()
        {
            prompting = true;
        }

        public override void Update(GameTime gameTime)
        {
            if (prompting)
            {
                prompting = false;
                rootFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
                OnDeviceSelected();
            }
            base.Update(gameTime);
        }
    }
}
