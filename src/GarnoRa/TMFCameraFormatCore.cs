namespace GarnoRa
{
    /// <summary>
    /// Owns a copy of one native webcam format of 1668 bytes, freed when the object is finalized.
    /// </summary>
    public unsafe class TMFCameraFormatCore
    {
        private TMFCameraFormat* pMFCameraFormat;

        internal TMFCameraFormatCore(TMFCameraFormat* pFormat)
        {
            this.pMFCameraFormat = (TMFCameraFormat*)Module1.@new(1668u);
            Module1.memmove(this.pMFCameraFormat, pFormat, 1668u);
        }

        ~TMFCameraFormatCore()
        {
            Module1.CameraFormatDeletingDestructor(this.pMFCameraFormat, 1u);
        }

        internal TMFCameraFormat* GetMFCameraFormat()
        {
            return this.pMFCameraFormat;
        }
    }
}
