/*
 * Lets a tree table model give a horizontal string alignment for each column index.
 */
namespace NorvoRa {
    internal interface ITreeTableModelWithCustomAlignment {
        System.Drawing.StringAlignment GetHorizontalAlignment(int columnIndex);
    }
}
