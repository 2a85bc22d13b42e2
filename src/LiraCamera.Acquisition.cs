namespace DalraVex
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DalraVex.Interfaces;

    public partial class LiraCamera
    {
        #region Interface IVideoController Members

        public virtual bool Acquire
        {
            get { return false; } // SKELETON: acquisition helper replaces
            set { }
        }

        public virtual bool ChunkDataAvailable
        {
            get { throw new NotImplementedException(); }
        }

        public virtual bool EnableChunkData
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual void DisableChunkDataField(ChunkDataField field)
        {
            throw new NotImplementedException();
        }

        public virtual void EnableChunkDataField(ChunkDataField field)
        {
            throw new NotImplementedException();
        }

        public virtual ChunkDataField[] GetAvailableChunkDataFields()
        {
            throw new NotImplementedException();
        }

        public virtual ChunkDataField[] GetEnabledChunkDataFields()
        {
            throw new NotImplementedException();
        }

        public virtual void SetEnabledChunkDataFields(ChunkDataField[] fields)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Interface IVideoSource Members

        public virtual bool EnableImageThread
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint NumOfImageConversionThreads
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint NumOfAcquiredFrames
        {
            get { throw new NotImplementedException(); }
        }

        public virtual FlipMode Flip
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint ImageLength
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint ImageDataLength
        {
            get { throw new NotImplementedException(); }
        }

        public virtual uint ImageTimeout
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual decimal MaxProcessedFPS
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual bool AutoBitmapColorCoding
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual ColorCoding BitmapColorCoding
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual LineOrder BitmapLineOrder
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual uint RawDataLength
        {
            get { throw new NotImplementedException(); }
        }

        public virtual RotateMode Rotate
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public virtual BufferFifo RawBufferFifo
        {
            get { throw new NotImplementedException(); }
        }

        public virtual BufferFifo ImageBufferFifo
        {
            get { throw new NotImplementedException(); }
        }

        public virtual void AllocFrames(uint nOfFrames)
        {
            throw new NotImplementedException();
        }

        public virtual void AllocRawFrames(uint nOfFrames)
        {
            throw new NotImplementedException();
        }

        public virtual uint ResetNumOfAcquiredFrames()
        {
            throw new NotImplementedException();
        }

        public virtual float GetAcquiredFPS()
        {
            throw new NotImplementedException();
        }

        public virtual float GetFPS()
        {
            throw new NotImplementedException();
        }

        public virtual BufferPtr GetImagePtr(bool sync)
        {
            throw new NotImplementedException();
        }

        public virtual BufferPtr GetRawDataPtr(bool sync)
        {
            throw new NotImplementedException();
        }

        public virtual ColorCoding[] GetAvailableBitmapColorCoding()
        {
            throw new NotImplementedException();
        }

        public virtual bool SaveImage(string fileName, bool sync)
        {
            throw new NotImplementedException();
        }

        public virtual void PrepareBurst(uint nOfBuffers)
        {
            throw new NotImplementedException();
        }

        public virtual BufferPtr[] GetBurst()
        {
            throw new NotImplementedException();
        }

        public virtual void PrepareRawBurst(uint nOfBuffers)
        {
            throw new NotImplementedException();
        }

        public virtual BufferPtr[] GetRawBurst()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
