// Stand-in for the maker's InstrumentObbera330General library: a measured value as the instrument
// stores it (value with its error code, the decimal exponent and the unit code).
namespace InstrumentObbera330General
{
    public struct TVALUE
    {
        public float fValue;
        public uint dwError;
    }

    public struct TMEASVALUE
    {
        public TVALUE Value;
        public byte byExp;
        public ushort wUnit;
    }
}
