/*
 * Connects a native camera object to managed code. Device and acquisition notifications arrive
 * through private _On handlers, which call protected raise_ methods that fire public events with
 * the camera as sender. Every image retrieval method gets a BufferPtr from GetImagePtr or
 * GetRawDataPtr, converts it to a Bitmap, byte array or chunk pair, and disposes it in a finally
 * block. They return false or null when no buffer comes back. Video controller sub-controls wrap
 * addresses inside the native device, so that pointer must be set before _IVideoControllerInit
 * runs. Cleanup uses the standard Dispose and finalizer pattern.
 */
namespace DalraVex
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera:
        IDevice,
        IVideoController,
        IVideoSource,
        IFeatureController,
        IFeatureInquireable,
        IBasicPIOController
    {
        #region CallBack delegates and methods

        #region Device callback status and methods

        /// <summary>
        /// Takes no arguments and returns nothing; the four device callback fields near the end of
        /// the class use this signature.
        /// </summary>
        private delegate void _DeviceCallback();
        /// <summary>
        /// Native device pointer that _IVideoControllerInit dereferences to reach the device's
        /// sub-controls.
        /// </summary>
        private unsafe CDalraVex.LiraCamera* m_pDevice;
        private unsafe CDalraVex.LiraCamera* m_device;
        private UserLutControl m_UserLut;
        private UserConfig m_UserConfig;

        public virtual event System.EventHandler CameraListChanged;
        /// <summary>
        /// Copying the event into a local before the null check means a handler removed on another
        /// thread between the check and the call cannot cause a null invocation; every raise_
        /// method below uses the same pattern.
        /// </summary>
        protected virtual void raise_CameraListChanged (object sender, System.EventArgs e)
        {
            System.EventHandler handler = CameraListChanged;
            if (handler != null)
                handler (sender, e);
        }
        public virtual event System.EventHandler CameraPlugged;
        protected virtual void raise_CameraPlugged (object sender, System.EventArgs e)
        {
            System.EventHandler handler = CameraPlugged;
            if (handler != null)
                handler (sender, e);
        }
        public virtual event System.EventHandler CameraUnplugged;
        protected virtual void raise_CameraUnplugged (object sender, System.EventArgs e)
        {
            System.EventHandler handler = CameraUnplugged;
            if (handler != null)
                handler (sender, e);
        }
        public virtual event System.EventHandler OverTemperatureStatusChanged;
        protected virtual void raise_OverTemperatureStatusChanged (object sender, System.EventArgs e)
        {
            System.EventHandler handler = OverTemperatureStatusChanged;
            if (handler != null)
                handler (sender, e);
        }

        /// <summary>
        /// Each _On handler passes this as sender and EventArgs.Empty, so subscribers always
        /// receive the managed camera instance and no event data.
        /// </summary>
        private void _OnCameraPlugged()
        {
            raise_CameraPlugged(this, EventArgs.Empty);
        }

        private void _OnCameraUnplugged()
        {
            raise_CameraUnplugged(this, EventArgs.Empty);
        }

        private void _OnCameraListChanged()
        {
            raise_CameraListChanged(this, EventArgs.Empty);
        }

        private void _OnOverTemperatureStatusChanged()
        {
            raise_OverTemperatureStatusChanged(this, EventArgs.Empty);
        }

        unsafe private void _IVideoControllerInit()
        {
            // Each wrapper gets the address of a member stored inside the native device object, so
            // m_pDevice must point to a live device first and must stay valid for as long as these
            // wrappers are used.
            m_PatternGen = new PatternGenControl(&m_pDevice->PatternGen);
            m_LineDelay = new LineDelayControl(&m_pDevice->LineDelay);
            m_SubsamplingControl = new SubsamplingModeControl(&m_pDevice->SubsamplingControl);
        }

        /// <summary>
        /// Call this only after _IVideoControllerInit; until then the three fields are null and the
        /// Dispose calls would throw.
        /// </summary>
        unsafe private void _IVideoControllerDispose()
        {
            m_PatternGen.Dispose();
            m_LineDelay.Dispose();
            m_SubsamplingControl.Dispose();
        }

        unsafe private void _IBasicTriggerManagerDispose()
        {
            // This only drops the reference and does not call Dispose on the manager, so
            // afterwards the Trigger property returns null.
            m_Trigger = null;
        }

        #endregion

        #region VideoController callback status and methods

        public virtual event PaintEventHandler OverlayPaint;
        /// <summary>
        /// Uses PaintEventHandler, so handlers receive PaintEventArgs with a Graphics surface to
        /// draw the overlay on, unlike the plain EventHandler events here.
        /// </summary>
        protected virtual void raise_OverlayPaint (object sender, PaintEventArgs e)
        {
            PaintEventHandler handler = OverlayPaint;
            if (handler != null)
                handler.Invoke(sender, e);
        }
        public virtual event System.EventHandler FrameAcquired;
        protected virtual void raise_FrameAcquired (object sender, System.EventArgs e)
        {
            System.EventHandler handler = FrameAcquired;
            if (handler != null)
                handler (sender, e);
        }
        public virtual event System.EventHandler FrameLost;
        protected virtual void raise_FrameLost (object sender, System.EventArgs e)
        {
            System.EventHandler handler = FrameLost;
            if (handler != null)
                handler (sender, e);
        }
        public virtual event System.EventHandler RawFrameAcquired;
        protected virtual void raise_RawFrameAcquired (object sender, System.EventArgs e)
        {
            System.EventHandler handler = RawFrameAcquired;
            if (handler != null)
                handler (sender, e);
        }
        public virtual event System.EventHandler AcquisitionStarted;
        protected virtual void raise_AcquisitionStarted (object sender, System.EventArgs e)
        {
            System.EventHandler handler = AcquisitionStarted;
            if (handler != null)
                handler (sender, e);
        }
        public virtual event System.EventHandler AcquisitionStopped;
        protected virtual void raise_AcquisitionStopped (object sender, System.EventArgs e)
        {
            System.EventHandler handler = AcquisitionStopped;
            if (handler != null)
                handler (sender, e);
        }
        public virtual event System.EventHandler FormatChanged;
        protected virtual void raise_FormatChanged (object sender, System.EventArgs e)
        {
            System.EventHandler handler = FormatChanged;
            if (handler != null)
                handler (sender, e);
        }

        /// <summary>
        /// _DisplayFrame runs before subscribers are notified, both for acquired and for lost
        /// frames, so handlers run after the display step has finished.
        /// </summary>
        private void _OnFrameAcquired()
        {
            _DisplayFrame();
            raise_FrameAcquired(this, EventArgs.Empty);
        }

        private void _OnFrameLost()
        {
            _DisplayFrame();
            raise_FrameLost(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raw frames skip _DisplayFrame and only raise the event.
        /// </summary>
        private void _OnRawFrameAcquired()
        {
            raise_RawFrameAcquired(this, EventArgs.Empty);
        }

        private void _OnAcquisitionStarted()
        {
            raise_AcquisitionStarted(this, EventArgs.Empty);
        }

        private void _OnAcquisitionStopped()
        {
            raise_AcquisitionStopped(this, EventArgs.Empty);
        }

        private void _OnFormatChanged()
        {
            raise_FormatChanged(this, EventArgs.Empty);
        }

        #endregion

        #endregion
        
        #region Overlay

        /// <summary>
        /// Assigned at construction and dropped when the camera is disposed.
        /// </summary>
        private BasicTriggerManager m_Trigger = null;
        /// <summary>
        /// Overlay bitmap reference; Dispose(true) sets it back to null.
        /// </summary>
        private Bitmap m_OverlayBmp = null;
        /// <summary>
        /// Created by a field initializer, so each camera instance has its own object to lock on.
        /// </summary>
        private Object m_OverlayBmpLock = new Object();

        /// <summary>
        /// Exposes the manager only through its interface; it returns null once
        /// _IBasicTriggerManagerDispose has run.
        /// </summary>
        unsafe public DalraVex.Interfaces.IBasicTriggerManager Trigger
        {
            get
            {
                return m_Trigger;
            }
        }

        #endregion

        #region Image Processing

        /// <summary>
        /// Fills the caller's buffer through ToBitmap(buffer). Example: if GetImagePtr(sync)
        /// returns null, nothing is written and false is returned. U1 marshals the bool as a single
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual 
            bool GetImage(byte[] buffer,
                          [MarshalAs(UnmanagedType.U1)] bool              sync)
        {
            // Starting at null lets the finally block tell whether a buffer was obtained,
            // including when GetImagePtr throws.
            BufferPtr ptr = null;

            try
            {
                ptr = GetImagePtr(sync);

                if (ptr != null)
                {
                    ptr.ToBitmap(buffer);
                    return true;
                }
            }
            finally
            {
                // Runs on success, on a null result and on exceptions from ToBitmap, so the
                // BufferPtr is released on every path.
                if (ptr != null)
                    ptr.Dispose();
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual 
            bool GetImage(byte[] buffer)
        {
            // The buffer-only overloads default to sync = true; the parameterless ones to false.
            return GetImage(buffer, true);
        }

        /// <summary>
        /// The return inside try still runs the finally block, so the BufferPtr is disposed after
        /// ToBitmap has produced the returned Bitmap.
        /// </summary>
        unsafe public virtual Bitmap GetImage([MarshalAs(UnmanagedType.U1)] bool sync)
        {
            BufferPtr ptr = null;

            try
            {
                ptr = GetImagePtr(sync);

                if (ptr != null)
                {
                    return ptr.ToBitmap();
                }
            }
            finally
            {
                if (ptr != null)
                    ptr.Dispose();
            }

            return null;
        }

        /// <summary>
        /// The parameterless overloads pass sync = false, unlike the buffer-filling overloads,
        /// which pass true.
        /// </summary>
        unsafe public virtual Bitmap GetImage()
        {
            return GetImage(false);
        }

        /// <summary>
        /// The bitmap and the ChunkData are both built from the same BufferPtr before it is
        /// disposed, so the pair describes one frame.
        /// </summary>
        unsafe public virtual Pair<Bitmap, ChunkData> GetImageChunk([MarshalAs(UnmanagedType.U1)] bool sync)
        {
            BufferPtr ptr = null;

            try
            {
                ptr = GetImagePtr(sync);

                if (ptr != null)
                {
                    return new Pair<Bitmap, ChunkData> (
                        ptr.ToBitmap(), new ChunkData(ptr.ChunkData));
                }
            }
            finally
            {
                if (ptr != null)
                    ptr.Dispose();
            }

            // Returns null rather than a pair holding null members when no buffer was obtained.
            return null;
        }

        unsafe public virtual Pair<Bitmap, ChunkData> GetImageChunk()
        {
            return GetImageChunk(false);
        }

        /// <summary>
        /// Unlike the converting methods, this returns the BufferPtr without disposing it, so the
        /// caller owns it and must dispose it.
        /// </summary>
        unsafe public virtual BufferPtr GetImagePtr()
        {
            return GetImagePtr(false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual bool SaveImage(string fileName)
        {
            // Forwards with true as the second argument.
            return SaveImage(fileName, true);
        }

        /// <summary>
        /// Same flow as GetImage(byte[], bool), but it converts with ToBitmapData into the caller's
        /// buffer instead of ToBitmap.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual 
            bool GetImageData(byte[] buffer,
                              [MarshalAs(UnmanagedType.U1)] bool              sync)
        {
            BufferPtr ptr = null;

            try
            {
                ptr = GetImagePtr(sync);

                if (ptr != null)
                {
                    ptr.ToBitmapData(buffer);
                    return true;
                }
            }
            finally
            {
                if (ptr != null)
                    ptr.Dispose();
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual 
            bool GetImageData(byte[] buffer)
        {
            return GetImageData(buffer, true);
        }

        /// <summary>
        /// Returns a new array from ToBitmapData, or null when no buffer was obtained; the
        /// BufferPtr is disposed either way.
        /// </summary>
        unsafe public virtual byte[] GetImageData
            ([MarshalAs(UnmanagedType.U1)] bool sync)
        {
            BufferPtr ptr = null;

            try
            {
                ptr = GetImagePtr(sync);

                if (ptr != null)
                {
                    return ptr.ToBitmapData();
                }
            }
            finally
            {
                if (ptr != null)
                    ptr.Dispose();
            }

            return null;
        }

        unsafe public virtual byte[] GetImageData()
        {
            return GetImageData(false);
        }

        /// <summary>
        /// Pairs ToBitmapData output with ChunkData taken from the same buffer, before the finally
        /// block disposes it.
        /// </summary>
        unsafe public virtual 
            Pair<byte[], ChunkData> GetImageDataChunk([MarshalAs(UnmanagedType.U1)] bool sync)
        {
            BufferPtr ptr = null;

            try
            {
                ptr = GetImagePtr(sync);

                if (ptr != null)
                {
                    return new Pair<byte[], ChunkData> (
                        ptr.ToBitmapData(), new ChunkData(ptr.ChunkData));
                }
            }
            finally
            {
                if (ptr != null)
                    ptr.Dispose();
            }

            return null;
        }

        unsafe public virtual Pair<byte[], ChunkData> GetImageDataChunk()
        {
            return GetImageDataChunk(false);
        }

        /// <summary>
        /// Uses GetRawDataPtr and ToArray instead of the image path, copying the raw buffer into
        /// the caller's array with the same true/false and dispose rules.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual 
            bool GetRawData(byte[] buffer,
                            [MarshalAs(UnmanagedType.U1)] bool              sync)
        {
            BufferPtr ptr = null;

            try
            {
                ptr = GetRawDataPtr(sync);

                if (ptr != null)
                {
                    ptr.ToArray(buffer);
                    return true;
                }
            }
            finally
            {
                if (ptr != null)
                    ptr.Dispose();
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public virtual 
            bool GetRawData(byte[] buffer)
        {
            return GetRawData(buffer, true);
        }

        /// <summary>
        /// Returns ToArray's result, or null when GetRawDataPtr returns null.
        /// </summary>
        unsafe public virtual byte[] GetRawData
            ([MarshalAs(UnmanagedType.U1)] bool sync)
        {
            BufferPtr ptr = null;

            try
            {
                ptr = GetRawDataPtr(sync);

                if (ptr != null)
                {
                    return ptr.ToArray();
                }
            }
            finally
            {
                if (ptr != null)
                    ptr.Dispose();
            }

            return null;
        }

        unsafe public virtual byte[] GetRawData()
        {
            return GetRawData(false);
        }

        /// <summary>
        /// Raw-data version of the chunk pair; both members come from one raw buffer before it is
        /// disposed.
        /// </summary>
        unsafe public virtual 
            Pair<byte[], ChunkData> GetRawDataChunk([MarshalAs(UnmanagedType.U1)] bool sync)
        {
            BufferPtr ptr = null;

            try
            {
                ptr = GetRawDataPtr(sync);

                if (ptr != null)
                {
                    return new Pair<byte[], ChunkData> (
                        ptr.ToArray(), new ChunkData(ptr.ChunkData));
                }
            }
            finally
            {
                if (ptr != null)
                    ptr.Dispose();
            }

            return null;
        }

        unsafe public virtual Pair<byte[], ChunkData> GetRawDataChunk()
        {
            return GetRawDataChunk(false);
        }

        /// <summary>
        /// The caller owns the returned BufferPtr and must dispose it, as with GetImagePtr().
        /// </summary>
        unsafe public virtual BufferPtr GetRawDataPtr()
        {
            return GetRawDataPtr(false);
        }

        #endregion

        #region User Lut

        /// <summary>
        /// Returns the field as an IUserLutControl.
        /// </summary>
        unsafe public virtual IUserLutControl UserLut
        {
            get
            {
                return m_UserLut;
            }
        }

        #endregion

        #region User Config

        /// <summary>
        /// Returns the field as an IUserConfig.
        /// </summary>
        unsafe public virtual IUserConfig UserConfig
        {
            get
            {
                return m_UserConfig;
            }
        }

        #endregion

        #region IDispose

        /// <summary>
        /// Both branches stop acquisition and close only when CanDispose is true, then call
        /// _DeleteVideoController. Only the disposing branch also clears the managed overlay bitmap
        /// reference; the finalizer path leaves it alone.
        /// </summary>
        unsafe virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
	        {
                // Stop any current image acquisition
                if (CanDispose)
                {
                    // Stop comes before _Close, so acquisition ends before the device is closed.
                    Stop();
                    _Close();
                }
                // Delete the controller
                _DeleteVideoController();
                // Clear overlay
                m_OverlayBmp = null;
	        }
            else
            {
                // Stop any current image acquisition
                if (CanDispose)
                {
                    Stop();
                    _Close();
                }
                // Delete the controller
                _DeleteVideoController();
            }

        }

        /// <summary>
        /// SuppressFinalize keeps the finalizer from running Dispose(false) again after an explicit
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizer path; it runs only when Dispose() was never called.
        /// </summary>
        ~LiraCamera()
        {
            Dispose(false);
        }

        #endregion

        #region VideoSource CallBack delegates and methods

        /// <summary>
        /// Six video-source callback fields, one for each acquisition event handler above. As
        /// fields, they keep their delegate instances reachable for as long as the camera is.
        /// </summary>
        private delegate void _VideoSourceCallback();
        private _VideoSourceCallback m_FrameAcquiredCallback = null;
        private _VideoSourceCallback m_FrameLostCallback = null;
        private _VideoSourceCallback m_RawFrameAcquiredCallback = null;
        private _VideoSourceCallback m_AcquisitionStartedCallback = null;
        private _VideoSourceCallback m_AcquisitionStoppedCallback = null;
        private _VideoSourceCallback m_FormatChangedCallback = null;

        #endregion
        #region DeviceEvents
        /// <summary>
        /// Device-level counterparts for plug, unplug, list-change and over-temperature
        /// notifications.
        /// </summary>
        private _DeviceCallback m_CameraPluggedCallback = null;
        private _DeviceCallback m_CameraUnpluggedCallback = null;
        private _DeviceCallback m_CameraListChangedCallback = null;
        private _DeviceCallback m_OverTemperatureStatusChangedCallback = null;
        #endregion
    }
}
