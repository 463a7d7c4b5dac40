namespace Zenletia.Aggiorno.Services.Interaction.Engine
{
    public interface ISmellPositionInfo
    {
        /// <summary>
        /// Columnas y filas con coordenadas que inician en cero
        /// </summary>
        int InitialColumn { get; set; }

        /// <summary>
        /// Zero-based like InitialColumn, so the first character of a file is at row 0, column 0.
        /// </summary>
        int InitialRow { get; set; }

        int FinalColumn { get; set; }

        int FinalRow { get; set; }
    }
}
