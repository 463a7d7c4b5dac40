namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    /// <summary>
    /// Transformaciones que sólo se aplican directamente sobre lo seleccionado
    /// </summary>
    public interface ISelectionTransformation : ITransformation
    {
        /// <summary>
        /// Retorna <c>true</c> si la transformación se puede ejecutar en batch por su arquitectura. 
        /// Si es <c>true</c> el process ejecuta una sola transformación sobre todos los archivos.
        /// Retorna <c>false</c> si requiere un parámetro. 
        /// En ese caso el proceso solicita la carga uniforme de los parámetros y ejecuta la transformacion sobre cada archivo seleccionado.
        /// </summary>
        bool CouldBeAppliedInBatch { get; }
    }
}
