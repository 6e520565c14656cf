/*
 * Marker interface placing SolviTec binder factories under the shared Security binder-factory
 * contract.
 */
namespace VelraTro.Security.Hardware.SolviTec.Abstractions
{
    public interface IModelBinderFactory : Security.IModelBinderFactory
    {
    }
}
