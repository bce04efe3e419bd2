/*
 * Static wrappers report whether each named video encoder can be used, returning the matching
 * Module1 method's result unchanged.
 */
namespace GarnoRa
{
    public class BBVideo 
    {
        public static
            bool
        CanUseIntelH264HWEnc()
        {
            // Unlike the other checks, this call passes fixed arguments -1 and true.
            return Module1.CanUseIntelH264HWEnc(-1, true);
        }

        public static
            bool
        CanUseLibAvEnc()
        {
            return Module1.CanUseLibAvEnc();
        }

        public static
            bool
        CanUsex264vfwEnc()
        {
            return Module1.CanUsex264vfwEnc();
        }

        public static
            bool
        CanUseAMDVCEEnc()
        {
            return Module1.CanUseAMDVCEEnc();
        }
    }
}
