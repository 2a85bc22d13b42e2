using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace DalraVex.Interfaces
{
    /// <summary>
    /// Provides access to the data that a camera captures.
    /// </summary>
    public interface IVideoSource
    {
        /// <summary>
        /// Allocs a defined number of buffers to which the DalraVexCam instance will copy the video data transmitted by the camera.
        /// </summary>
        /// <param name="nOfFrames">The number of frames to allocate.</param>
        void AllocFrames(uint nOfFrames);

        /// <summary>
        /// Allocs a defined number of raw buffers to which the DalraVexCam instance will copy the uncoded video data transmitted by the camera.
        /// </summary>
        /// <param name="nOfFrames">The number of frames to allocate.</param>
        void AllocRawFrames(uint nOfFrames);

        /// <summary>
        /// Gets or sets a value indicating whether the camera image is displayed on the OverlayPanel.
        /// </summary>
        bool Display { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets or sets a value indicating whether image conversion is done in a separated thread.
        /// </summary>
        bool EnableImageThread { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets or sets the number of image conversion threads that should be instantiated.
        /// </summary>
        uint NumOfImageConversionThreads { get; set; }
        
        /// <summary>
        /// Gets the number of frames acquired.
        /// </summary>
        uint NumOfAcquiredFrames { get; }
        
        /// <summary>
        /// Resets the NumOfAcquiredFrames counter.
        /// Returns the value of NumOfAcquiredFrames before resetting.
        /// </summary>
        uint ResetNumOfAcquiredFrames();

        /// <summary>
        /// Gets or sets a value indicating how to flip vertically and horizontally the image.
        /// </summary>
        FlipMode Flip { get; set; }
        
        /// <summary>
        /// Occurs when the VideoFormat property changes.
        /// </summary>
        event EventHandler FormatChanged;

        /// <summary>
        /// Gets the acquired image (or video) frames per second.
        /// </summary>
        /// <returns>The number of acquired image frames per second.</returns>
        float GetAcquiredFPS();

        /// <summary>
        /// Gets the processed image (or video) frames per second.
        /// </summary>
        /// <returns>The number of processed image frames per second.</returns>
        float GetFPS();

        /// <summary>
        /// Transfers video data to a specified buffer.
        /// </summary>
        /// <param name="buffer">An array of bytes to receive the current image data.</param>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>true if the image is acquired; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetImage(byte[] buffer, [MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Transfers video data to a specified buffer.
        /// </summary>
        /// <param name="buffer">An array of bytes to receive the current image data.</param>
        /// <returns>true if the image is acquired; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetImage(byte[] buffer);

        /// <summary>
        /// Transfers video data to a Bitmap.
        /// </summary>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>The current image; null if there is no image available.</returns>
        Bitmap GetImage([MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Transfers video data in non-blocking mode to a Bitmap.
        /// </summary>
        /// <returns>The current image; null if there is no image available.</returns>
        Bitmap GetImage();

        /// <summary>
        /// Transfers video data and chunk data to a Bitmap.
        /// </summary>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>A pair formed by an image and the related chunk data; null if there are no images available.</returns>
        Pair<Bitmap, ChunkData> GetImageChunk([MarshalAs(UnmanagedType.U1)] bool sync);
        
        /// <summary>
        /// Transfers video data and chunk data in non-blocking mode to a Bitmap.
        /// </summary>
        /// <returns>A pair formed by an image and the related chunk data; null if there are no images available.</returns>
        Pair<Bitmap, ChunkData> GetImageChunk();

        /// <summary>
        /// Transfers video data to a BufferPtr.
        /// Attention! This is a low level function. The buffer is automatically disposed of when the next GetImagePtr() or GetRawDataPtr() method is executed.
        /// </summary>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>The current image; null if there is no image available.</returns>
        BufferPtr GetImagePtr([MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Transfers video data in non-blocking mode to a BufferPtr.
        /// Attention! This is a low level function. The buffer is automatically disposed of when the next GetImagePtr() or GetRawDataPtr() method is executed.
        /// </summary>
        /// <returns>The current image; null if there is no image available.</returns>
        BufferPtr GetImagePtr();

        /// <summary>
        /// Transfers video data only to a specified buffer. ChunkData, if they are enabled, are separated from the image data during transfer.
        /// </summary>
        /// <param name="buffer">An array of bytes to receive the image data.</param>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>true if the image is acquired; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetImageData(byte[] buffer, [MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Transfers video data only to a specified buffer. ChunkData, if they are enabled, are separated from the image data during transfer.
        /// </summary>
        /// <param name="buffer">An array of bytes to receive the image data.</param>
        /// <returns>true if the image is acquired; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetImageData(byte[] buffer);

        /// <summary>
        /// Transfers video data only to a byte array. ChunkData, if they are enabled, are separated from the image data during transfer.
        /// </summary>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>The current image; null if there is no image available.</returns>
        byte[] GetImageData([MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Transfers video data in non-blocking mode only to a byte array. ChunkData, if they are enabled, are separated from the image data during transfer.
        /// </summary>
        /// <returns>The current image; null if there is no image available.</returns>
        byte[] GetImageData();

        /// <summary>
        /// Transfers video data only and chunk data to a byte array.
        /// </summary>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>A pair formed by an image and the related chunk data; null if there no images are available.</returns>
        Pair<byte[], ChunkData> GetImageDataChunk([MarshalAs(UnmanagedType.U1)] bool sync);
        
        /// <summary>
        /// Transfers video data only and chunk data in non-blocking mode to a byte array.
        /// </summary>
        /// <returns>A pair formed by an image and the related chunk data; null if there no images are available.</returns>
        Pair<byte[], ChunkData> GetImageDataChunk();

        /// <summary>
        /// Transfers raw video data and excludes (filter out) additional data to a specified buffer.
        /// </summary>
        /// <param name="buffer">An array of bytes to receive raw image data.</param>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>true if the image is acquired; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetRawData(byte[] buffer, [MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Transfers raw video data and excludes (filter out) additional data to a specified buffer.
        /// </summary>
        /// <param name="buffer">An array of bytes to receive raw image data.</param>
        /// <returns>true if the image is acquired; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetRawData(byte[] buffer);

        /// <summary>
        /// Transfers raw video data to a byte array.
        /// </summary>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>The current image; null if there is no image available.</returns>
        byte[] GetRawData([MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Transfers raw video data in non-blocking mode to a byte array.
        /// </summary>
        /// <returns>The current image; null if there is no image available.</returns>
        byte[] GetRawData();

        /// <summary>
        /// Transfers raw video data and chunk data to a byte array.
        /// </summary>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>A pair formed by an image and the related chunk data; null if there are no images available.</returns>
        Pair<byte[], ChunkData> GetRawDataChunk([MarshalAs(UnmanagedType.U1)] bool sync);
        
        /// <summary>
        /// Transfers raw video data and chunk data in non-blocking mode to a byte array.
        /// </summary>
        /// <returns>A pair formed by an image and the related chunk data; null if there are no images available.</returns>
        Pair<byte[], ChunkData> GetRawDataChunk();

        /// <summary>
        /// Transfers raw video data to a BufferPtr.
        /// Attention! This is a low level function. The buffer is automatically disposed of when the next GetRawDataPtr() method is executed.
        /// </summary>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>The current image; null if there is no image available.</returns>
        BufferPtr GetRawDataPtr([MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Transfers raw video data in non-blocking mode to a BufferPtr.
        /// Attention! This is a low level function. The buffer is automatically disposed of when the next GetRawDataPtr() method is executed.
        /// </summary>
        /// <returns>The current image; null if there is no image available.</returns>
        BufferPtr GetRawDataPtr();

        /// <summary>
        /// Gets the processed image and ChunkData buffer size in bytes.
        /// </summary>
        uint ImageLength { get; }

        /// <summary>
        /// Gets the processed image only buffer size in bytes.
        /// </summary>
        uint ImageDataLength { get; }

        /// <summary>
        /// Gets or sets the amount of time (in milliseconds) to wait for the video data of a frame before a timeout condition occurs. A timeout condition indicates that your application encountered an error while uploading the incoming frames.
        /// </summary>
        uint ImageTimeout { get; set; }
        
        /// <summary>
        /// Gets or sets the maximum allowed frequency (in Hz) for processing images.
        /// </summary>
        decimal MaxProcessedFPS { get; set; }

        /// <summary>
        /// Gets or sets the maximum allowed frequency (in Hz) for painting images in the live control.
        /// </summary>
        decimal MaxDisplayedFPS { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the colorspace of the image to be sent to the live control is automatically negotiated with the colorspace of the control itself (automatically also converting from/to YUV422).
        /// </summary>
        bool AutoBitmapColorCoding { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets or sets the colorspace of image to send to the live control.
        /// </summary>
        ColorCoding BitmapColorCoding { get; set; }

        /// <summary>
        /// Gets the supported colorspaces of image to send to the live control.
        /// </summary>
        /// <returns>The supported colorspaces.</returns>
        ColorCoding[] GetAvailableBitmapColorCoding();

        /// <summary>
        /// Gets or sets the vertical order of the frames sent to the live control.
        /// </summary>
        LineOrder BitmapLineOrder { get; set; }

        /// <summary>
        /// Gets the raw image buffer size in bytes.
        /// </summary>
        uint RawDataLength { get; }

        /// <summary>
        /// Gets or sets the video live control.
        /// </summary>
        Control LiveControl { get; set; }

        /// <summary>
        /// Paints on the live control the last image acquired from the camera.
        /// </summary>
        void PaintLiveControl();

        /// <summary>
        /// Gets or sets a value indicating how to rotate the image.
        /// </summary>
        RotateMode Rotate { get; set; }

        /// <summary>
        /// Save current video data to a file. The type of image file is inferred by the extension of the fileName parameter. Supported file types are JPEG and Windows format.
        /// </summary>
        /// <param name="fileName">The name of the file in which to save the image. If not specified the actual directory is used.</param>
        /// <param name="sync">A value indicating whether blocking or non-blocking data acquisition is active.</param>
        /// <returns>true if the image is saved; otherwise, false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SaveImage(string fileName, [MarshalAs(UnmanagedType.U1)] bool sync);

        /// <summary>
        /// Save current video data to a file. The type of image file is inferred by the extension of the fileName parameter. Supported file types are JPEG and Windows format.
        /// </summary>
        /// <param name="fileName">The name of the file in which to save the image. If not specified the actual directory is used.</param>
        /// <returns>true if the image is saved; otherwise, false.</returns>
        /// <remarks>This function is synchronous.</remarks>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SaveImage(string fileName);

        /// <summary>
        /// Prepares the camera to store frames in the commanded amount. The control software must acquire them soon after a defined number of acquired frames. GetBurst function has to be used to get such frames.
        /// Attention! This is a low level function.
        /// </summary>
        /// <param name="nOfBuffers">The number of frames of the burst. If nOfBuffers is 0 the Acquisition Burst is disabled and image acquisition is continuous.</param>
        void PrepareBurst(uint nOfBuffers);
                
        /// <summary>
        /// Gets frames in burst format.
        /// Attention! This is a low level function.
        /// </summary>
        /// <returns>The frames in burst format; null if the Acquire flag was set to false or unplugged cable is detected.</returns>
        BufferPtr[] GetBurst();

        /// <summary>
        /// Prepares the camera to store raw frames in the commanded amount.
        /// Attention! This is a low level function.
        /// </summary>
        /// <param name="nOfBuffers">The number of raw frames of the burst. If nOfBuffers is 0 the Acquisition Burst is disabled and image acquisition is continuous.</param>
        void PrepareRawBurst(uint nOfBuffers);
                
        /// <summary>
        /// Gets raw frames in burst format.
        /// Attention! This is a low level function.
        /// </summary>
        /// <returns>The raw frames in burst format; null if the Acquire flag was set to false or unplugged cable is detected.</returns>
        BufferPtr[] GetRawBurst();

        /// <summary>
        /// Gets or sets a value indicating whether to preserve aspect ratio when an image
        /// is mapped into the live control or it is saved into a file.
        /// </summary>
        bool Stretch { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display images with their original dimensions when an image is mapped into the live control or it is saved into a file. Displayed image is zoomed to fit as large as possible inside the available space without compression or cropping.
        /// </summary>
        bool MaintainAspectRatio { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether video and overlay are superimposed functionality is active.
        /// </summary>
        bool Overlay { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// Invalidates the entire surface of the OverlayPanel and causes the control to be redrawn.
        /// </summary>
        void OverlayRefresh();
        
        /// <summary>
        /// Occurs when the overlay panel is redrawn.
        /// </summary>
        event PaintEventHandler OverlayPaint;
        
        /// <summary>
        /// Occurs when an image is acquired and is available to display.
        /// </summary>
        event EventHandler FrameAcquired;

        /// <summary>
        /// Occurs when an image is lost (i.e. due to an incomplete buffer or to a height difference; the difference can mean a missed trigger).
        /// </summary>
        event EventHandler FrameLost;

        /// <summary>
        /// Occurs when a raw image is acquired and is available to store in one of the buffer.
        /// </summary>
        event EventHandler RawFrameAcquired;

        /// <summary>
        /// Occurs when the DalraVexCam serial asynchronous writing procedure is started to initialize acquisition.
        /// </summary>
        event EventHandler AcquisitionStarted;

        /// <summary>
        /// Occurs when the DalraVexCam serial asynchronous writing procedure is stopped to deactivate acquisition.
        /// </summary>
        event EventHandler AcquisitionStopped;
        
        /// <summary>
        /// Provides direct access to the queue of frames acquired for raw data. The producer thread filling the buffer is driven by the DalraVexCam serial asynchronous reading procedure. This property is normally used by an image processing thread.
        /// </summary>
        BufferFifo RawBufferFifo { get; }

        /// <summary>
        /// Provides direct access to the queue of frames acquired for image data. The producer thread filling the buffer is driven by the DalraVexCam serial asynchronous reading procedure. This property is normally used by an image processing thread.
        /// </summary>
        BufferFifo ImageBufferFifo { get; }
    }
}
