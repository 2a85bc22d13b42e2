/*
 * Maps the video-controller and video-source members onto the native device. Most properties read
 * or write a device field, while calls that return a status go through EltadorException.Check so
 * that a failure throws. Chunk data fields live on the device as one bitmask, with bit n for
 * ChunkDataField value n. Single frames come through GetImagePtr and GetRawDataPtr, which reuse
 * two cached BufferPtr slots. Bursts come through PrepareBurst and GetBurst, which hand out new
 * wrappers. For GetFrame and the burst calls, 0 selects the image stream and 1 the raw stream.
 */
namespace DalraVex
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Interface IVideoController Members

        unsafe public virtual bool Acquire
        {
            get { return m_pDevice->Acquiring(); }
            // Turning acquisition on throws if the start fails. Turning it off stops without
            // checking any status.
            set { if (value) EltadorException.Check(m_pDevice->StartAcquisition()); else m_pDevice->StopAcquisition(); }
        }

        unsafe public virtual bool ChunkDataAvailable
        {
            // True when the device lists at least one field, whatever EnableChunkData is set to.
            get { return GetAvailableChunkDataFields().Length > 0; }
        }

        unsafe public virtual bool EnableChunkData
        {
            get { return m_pDevice->EnableChunkData; }
            set { m_pDevice->EnableChunkData = value; }
        }

        unsafe public virtual void DisableChunkDataField(ChunkDataField field)
        {
            // Example: field value 3 clears bit 3 (mask 0x8) and leaves every other bit as it was.
            m_pDevice->ChunkFields &= ~(1u << (int)field);
        }

        unsafe public virtual void EnableChunkDataField(ChunkDataField field)
        {
            // Example: field value 3 ORs in 0x8. Enabling a field that is already on changes
            // nothing.
            m_pDevice->ChunkFields |= 1u << (int)field;
        }

        unsafe public virtual ChunkDataField[] GetAvailableChunkDataFields()
        {
            return Array.ConvertAll(m_pDevice->GetAvailableChunkDataFields(), f => (ChunkDataField)f);
        }

        unsafe public virtual ChunkDataField[] GetEnabledChunkDataFields()
        {
            // Only fields the device lists as available are tested, so a set bit for a field
            // outside that list is not returned.
            return Array.FindAll(GetAvailableChunkDataFields(), f => (m_pDevice->ChunkFields >> (int)f & 1) != 0);
        }

        unsafe public virtual void SetEnabledChunkDataFields(ChunkDataField[] fields)
        {
            // Clearing first makes the array the complete new set. An empty array disables every
            // field, and a duplicate just sets the same bit again.
            m_pDevice->ChunkFields = 0;
            foreach (ChunkDataField f in fields)
                EnableChunkDataField(f);
        }

        #endregion

        #region Interface IVideoSource Members

        unsafe public virtual bool EnableImageThread
        {
            get { return m_pDevice->EnableImageThread; }
            set { m_pDevice->EnableImageThread = value; }
        }

        unsafe public virtual uint NumOfImageConversionThreads
        {
            get { return m_pDevice->NumOfImageConversionThreads; }
            set { m_pDevice->NumOfImageConversionThreads = value; }
        }

        unsafe public virtual uint NumOfAcquiredFrames
        {
            get { return m_pDevice->AcquiredFrames; }
        }

        unsafe public virtual FlipMode Flip
        {
            get { return (FlipMode)m_pDevice->Flip; }
            set { m_pDevice->Flip = (int)value; }
        }

        unsafe public virtual uint ImageLength
        {
            // ImageLength, ImageDataLength and RawDataLength all ask FrameLength, with 1, 0 and 2
            // respectively.
            get { return m_pDevice->FrameLength(1); }
        }

        unsafe public virtual uint ImageDataLength
        {
            get { return m_pDevice->FrameLength(0); }
        }

        unsafe public virtual uint ImageTimeout
        {
            get { return m_pDevice->ImageTimeout; }
            set { m_pDevice->ImageTimeout = value; }
        }

        unsafe public virtual decimal MaxProcessedFPS
        {
            get { return (decimal)m_pDevice->MaxProcessedFPS; }
            set { m_pDevice->MaxProcessedFPS = (double)value; }
        }

        unsafe public virtual bool AutoBitmapColorCoding
        {
            get { return m_pDevice->AutoBitmapColorCoding; }
            set { m_pDevice->AutoBitmapColorCoding = value; }
        }

        unsafe public virtual ColorCoding BitmapColorCoding
        {
            // The device value is narrowed to a byte before it is wrapped. The setter checks the
            // native status and throws on a rejected coding.
            get { return new ColorCoding((byte)m_pDevice->BitmapColorCoding); }
            set { EltadorException.Check(m_pDevice->SetBitmapColorCoding((byte)value)); }
        }

        unsafe public virtual LineOrder BitmapLineOrder
        {
            get { return (LineOrder)m_pDevice->BitmapLineOrder; }
            set { m_pDevice->BitmapLineOrder = (int)value; }
        }

        unsafe public virtual uint RawDataLength
        {
            get { return m_pDevice->FrameLength(2); }
        }

        unsafe public virtual RotateMode Rotate
        {
            get { return (RotateMode)m_pDevice->Rotate; }
            set { m_pDevice->Rotate = (int)value; }
        }

        unsafe public virtual BufferFifo RawBufferFifo
        {
            // Each read builds a new BufferFifo from the address of the raw FIFO field inside the
            // native device.
            get { return new BufferFifo(&m_pDevice->RawFifo); }
        }

        unsafe public virtual BufferFifo ImageBufferFifo
        {
            get { return new BufferFifo(&m_pDevice->ImageFifo); }
        }

        unsafe public virtual void AllocFrames(uint nOfFrames)
        {
            // Resizes the image FIFO by writing its Size. The raw FIFO is sized separately through
            // AllocRawFrames.
            m_pDevice->ImageFifo.Size = nOfFrames;
        }

        unsafe public virtual void AllocRawFrames(uint nOfFrames)
        {
            m_pDevice->RawFifo.Size = nOfFrames;
        }

        unsafe public virtual uint ResetNumOfAcquiredFrames()
        {
            // Returns the count from before the reset, so the caller learns how many frames came
            // in since the last reset.
            uint n = m_pDevice->AcquiredFrames;
            m_pDevice->AcquiredFrames = 0;
            return n;
        }

        unsafe public virtual float GetAcquiredFPS()
        {
            return m_pDevice->AcquiredFPS;
        }

        unsafe public virtual float GetFPS()
        {
            return m_pDevice->ProcessedFPS;
        }

        unsafe public virtual BufferPtr GetImagePtr(bool sync)
        {
            // The wrapper returned by the previous call is disposed first, so callers must be done
            // with it. A null native frame yields null, and the slot is cleared.
            return _Ptr(ref m_LastPtr, m_pDevice->GetFrame(0, sync));
        }

        unsafe public virtual BufferPtr GetRawDataPtr(bool sync)
        {
            // Reading a raw frame also releases the last image wrapper, because _Ptr disposes it
            // and leaves that slot null.
            _Ptr(ref m_LastPtr, null);
            return _Ptr(ref m_LastRawPtr, m_pDevice->GetFrame(1, sync));
        }

        unsafe public virtual ColorCoding[] GetAvailableBitmapColorCoding()
        {
            // A fixed list of four codings, not queried from the device.
            return new ColorCoding[] { ColorCoding.Mono8, ColorCoding.RGB24, ColorCoding.BGR24, ColorCoding.BGRA32 };
        }

        unsafe public virtual bool SaveImage(string fileName, bool sync)
        {
            // If GetImage returns null, the method returns false and writes no file.
            using (Bitmap bmp = GetImage(sync))
            {
                if (bmp == null)
                    return false;
                // Only .jpg and .jpeg, in any letter case, select JPEG. Any other extension is
                // saved as BMP, so "a.png" receives BMP data.
                string ext = Path.GetExtension(fileName).ToLowerInvariant();
                bmp.Save(fileName, ext == ".jpg" || ext == ".jpeg" ? ImageFormat.Jpeg : ImageFormat.Bmp);
                return true;
            }
        }

        unsafe public virtual void PrepareBurst(uint nOfBuffers)
        {
            // PrepareBurst and GetBurst must use the same stream number: 0 here and in GetBurst, 1
            // in the raw pair.
            m_pDevice->PrepareBurst(0, nOfBuffers);
        }

        unsafe public virtual BufferPtr[] GetBurst()
        {
            return _Burst(m_pDevice->GetBurst(0));
        }

        unsafe public virtual void PrepareRawBurst(uint nOfBuffers)
        {
            m_pDevice->PrepareBurst(1, nOfBuffers);
        }

        unsafe public virtual BufferPtr[] GetRawBurst()
        {
            return _Burst(m_pDevice->GetBurst(1));
        }

        #endregion

        /// <summary>
        /// These slots hold the last single-frame wrappers handed out. _Ptr disposes the old value
        /// on every call, and _DeleteVideoController clears both.
        /// </summary>
        private BufferPtr m_LastPtr, m_LastRawPtr;

        /// <summary>
        /// Wraps a frame and disposes the one handed out before in the same slot: an image goes at the next
        /// GetImagePtr or GetRawDataPtr, a raw frame at the next GetRawDataPtr (IVideoSource's doc).
        /// </summary>
        unsafe private BufferPtr _Ptr(ref BufferPtr last, CDalraVex.BufferPtr* frame)
        {
            if (last != null)
                last.Dispose();
            // Assigning through ref updates the field itself, so the slot ends up null whenever
            // the native frame is null.
            return last = frame == null ? null : new BufferPtr(frame);
        }

        unsafe private static BufferPtr[] _Burst(IntPtr[] frames)
        {
            // Each IntPtr becomes a new BufferPtr that no slot tracks, so this class never
            // disposes these wrappers. A null array from the device is returned as null.
            return frames == null ? null : Array.ConvertAll(frames, f => new BufferPtr((CDalraVex.BufferPtr*)f));
        }
    }
}
