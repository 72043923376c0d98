/*
 * Generic contract that converts a T1 value into a T2.
 */
namespace VelleRex.Model
{
    public interface IAdapter<T1, T2>
    {
        T2 Adapt(T1 origin);
    }
}
