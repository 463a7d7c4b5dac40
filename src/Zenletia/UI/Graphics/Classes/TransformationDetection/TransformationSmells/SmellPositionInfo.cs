using Zenletia.Aggiorno.Services.Interaction.Engine;

namespace Zenletia.UI.Graphics.Classes.TransformationDetection.TransformationSmells
{
  /// <summary>
  /// Holds the start and end of a detected smell's selection as row and column pairs; every
  /// property is freely settable, so nothing keeps the end at or after the start.
  /// </summary>
  public class SmellPositionInfo : ISmellPositionInfo
    {
      /// <summary>
      /// Indica la columna donde inicia la selección del posible error
      /// </summary>
        private int initialColumn;
      /// <summary>
      /// Indica la fila donde inicia la selección del posible error
      /// </summary>
        private int initialRow;
      /// <summary>
      /// Indica la columna donde finaliza la selección del posible error.
      /// </summary>
        private int finalColumn;
      /// <summary>
      /// Indica la fila de finalización de la selección del posible error.
      /// </summary>
        private int finalRow;
        public int InitialColumn
        {
            get
            {
                return initialColumn;
            }
            set
            {
                initialColumn = value;
            }
        }
        public int InitialRow
        {
            get
            {
                return initialRow;
            }
            set
            {
                initialRow = value;
            }
        }
        public int FinalColumn
        {
            get
            {
                return finalColumn;
            }
            set
            {
                finalColumn = value;
            }
        }
        public int FinalRow
        {
            get
            {
                return finalRow;
            }
            set
            {
                finalRow = value;
            }
        }

        /// <summary>
        /// Parameters come as row before column, unlike the field order above, so callers must pass
        /// (row, column, row, column).
        /// </summary>
        public SmellPositionInfo(int initialRow, int initialColumn, int finalRow, int finalColumn)
        {
            this.initialRow = initialRow;
            this.initialColumn = initialColumn;
            this.finalColumn = finalColumn;
            this.finalRow = finalRow;
        }
    }
}
