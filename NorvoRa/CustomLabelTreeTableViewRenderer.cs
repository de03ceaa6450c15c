/*
 * Renders tree-table cells with per-node background colours and per-column horizontal alignment,
 * on top of the standard label renderer. A single shared instance created with pathEllipses false
 * is exposed through CustomLabel. The two overrides consult optional interfaces on the node or the
 * model and fall back to base behaviour when those interfaces are absent.
 */
using _3S.CoDeSys.Controls.Controls;
using System.Drawing;

namespace NorvoRa
{
    /// <summary>
    /// パラメータ操作のカスタム
    /// </summary>
    internal class CustomLabelTreeTableViewRenderer : LabelTreeTableViewRenderer
    {
        /// <summary>
        /// カスタムパラメータ操作ビュー初期化
        /// </summary>
        /// <param name="pathEllipses"></param>
        internal CustomLabelTreeTableViewRenderer(bool pathEllipses) : base(pathEllipses) { }

        /// <summary>
        /// パラメータ操作ビューカスタム設定
        /// </summary>
        internal static ITreeTableViewRenderer CustomLabel
        {
            get { return sCustomLabel; }
        }

        /// <summary>
        /// 背景描画と文字の色色情報を取得する
        /// </summary>
        /// <param name="node"></param>
        /// <param name="nColumnIndex"></param>
        /// <returns></returns>
        protected override System.Drawing.Brush GetBackColorBrush(TreeTableViewNode node, int nColumnIndex)
        {
            ITreeTableNode modelNode = node.View.GetModelNode(node);
            // Selected nodes keep the base selection colour. Only unselected nodes whose model
            // node supplies a custom colour are painted with it, using a new brush on each call.
            if (!node.Selected && modelNode is ITreeTableNodeWithCustomBackColor)
                return new SolidBrush(((ITreeTableNodeWithCustomBackColor)modelNode).Color);
            else
                return base.GetBackColorBrush(node, nColumnIndex);
        }

        /// <summary>
        /// 描画用パラメータを取得する
        /// </summary>
        /// <param name="view"></param>
        /// <param name="nModelColumnIndex"></param>
        /// <returns></returns>
        protected override StringFormat GetStringFormat(TreeTableView view, int nModelColumnIndex)
        {
            StringFormat result = base.GetStringFormat(view, nModelColumnIndex);
            // Alignment is looked up by model column index, so a model implementing the alignment
            // interface can set each column's horizontal alignment separately; other models keep
            // the base format unchanged.
            if (view.Model is ITreeTableModelWithCustomAlignment)
                result.Alignment = ((ITreeTableModelWithCustomAlignment)(view.Model)).GetHorizontalAlignment(nModelColumnIndex);
            return result;
        }

        /// <summary>
        /// カスタム設定
        /// </summary>
        private static ITreeTableViewRenderer sCustomLabel = new CustomLabelTreeTableViewRenderer(false);
    }
}
