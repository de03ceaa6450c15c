/*
 * Relabels an existing command picked by GUID, while keeping its behaviour. For every member, the
 * host hands in the command being customized. Most members just forward to it, so enabling,
 * visibility, icons, category and batch execution all stay as they were. Only the menu name and
 * description are replaced, with strings from the shared GMCommon resources. The tooltip reuses
 * the new name. The class holds no fields, so each call depends only on its arguments.
 */
using System;
using System.Drawing;
using _3S.CoDeSys.Core.Commands;
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMVersionHelp.Help
{
    /// <summary>
    /// この型は、新しいコマンドから既存のコマンドへのラッパーを表します。
    /// ICustomizedCommandを使用することで、既存のコマンドの拡張を行う事が出来ます。
    /// </summary>
    [global::_3S.CoDeSys.Core.Components.TypeGuid("{42E9D8B1-3EAC-4E14-8135-07478D8EEF12}")]
    public class HelpContentsCommand : ICustomizedStandardCommand
    {
        #region ICustomizedCommand メンバー

        // カスタマイズされるコマンドのGUID。
        public Guid OriginalCommandGuid
        {
            // This GUID decides which existing command these overrides apply to. Pointing it at
            // another command would rename that command instead.
            get { return GMProgrammerGuidDefine.GUIDHELPCONTENTSCOMMAND; }
        }

        /// <summary>
        /// このコマンドを表すアイテムがUIに表示された後に呼び出されます。
        /// </summary>
        public void AddedToUI(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Passes the UI notification on, so any set-up the original command does when it is
            // shown still runs.
            originalCommand.AddedToUI();
        }

        /// <summary>
        /// バッチコマンドの引数を作成する時に呼び出されます。
        /// </summary>
        /// <param name="bInvokedByContextMenu">コンテキストメニューから呼び出されているのか。</param>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>カスマイズしていないコマンドの引数文字列を返す。</returns>
        public string[] CreateBatchArguments(bool bInvokedByContextMenu, IStandardCommand originalCommand)
        {
            // The context-menu flag is ignored. Arguments come from the original's parameterless
            // overload, so batch arguments match the uncustomized command.
            return originalCommand.CreateBatchArguments();
        }

        /// <summary>
        /// バッチコマンドが実行されているときに呼び出されます。
        /// </summary>
        /// <param name="arguments">コマンドライン引数。</param>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        public void ExecuteBatch(string[] arguments, _3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Execution itself is not customized. Running the command in batch mode performs the
            // original action with the same arguments.
            originalCommand.ExecuteBatch(arguments);
        }

        /// <summary>
        /// カスタマイズされているコマンドの、バッチコマンドを返します。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>カスタマイズしていないコマンドのバッチコマンド。</returns>
        public string[] GetBatchCommand(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Returned unchanged, so the command stays reachable in batch mode under the
            // original's identifier.
            return originalCommand.BatchCommand;
        }

        /// <summary>
        /// カスタマイズされているコマンドのカテゴリのGUIDを返します。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>カテゴリのGUID。</returns>
        public Guid GetCategory(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Keeping the original category leaves the command in the same menu group.
            return originalCommand.Category;
        }

        /// <summary>
        /// カスタマイズして表示するコマンドの説明を返します。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>コマンドのメニュー用説明文字列。</returns>
        public string GetDescription(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Ignores originalCommand and always returns the shared resource text, so the
            // description no longer follows the original command's own text.
            return GMCommon.Properties.Resources.MANUAL_COMMAND_DESCRIPTION;
        }

        /// <summary>
        /// コマンドが使用可能になっているかどうかを返します。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>カスタマイズしていないコマンドのEnabledで返される値をそのまま返します。</returns>
        public bool GetEnabled(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // 変更なし
            return originalCommand.Enabled;
        }

        /// <summary>
        /// 大きいアイコンを返します。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>大きなサイズのアイコン。</returns>
        public System.Drawing.Icon GetLargeIcon(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Icons are not customized, so the relabelled item keeps the original's artwork.
            return originalCommand.LargeIcon;
        }

        /// <summary>
        /// カスタマイズして表示するコマンド名を返します。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>コマンドメニューに表示するコマンド名。</returns>
        public string GetName(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // The replacement name shown in menus. GetToolTipText also returns it, so editing this
            // string changes both places.
            return GMCommon.Properties.Resources.MANUAL_COMMAND_NAME;
        }

        /// <summary>
        /// 小さいアイコンを返します。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>小さいサイズのアイコン。</returns>
        public Icon GetSmallIcon(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Same pass-through as the large icon.
            return originalCommand.SmallIcon;
        }

        /// <summary>
        /// ツールチップテキストを返します。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>コマンドのツールチップに表示する文字列。</returns>
        public string GetToolTipText(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Goes through GetName instead of the original's tooltip, so the tooltip always
            // matches the customized menu name.
            return GetName(originalCommand);
        }

        /// <summary>
        /// コマンドが表示されているかどうかを返します。
        /// </summary>
        /// <param name="bContextMenu">コンテキストメニューから呼び出されたかどうか</param>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        /// <returns>カスタマイズしていないコマンドのIsVisibleで返される値をそのまま返します。</returns>
        public bool IsVisible(bool bContextMenu, _3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // 変更なし
            return originalCommand.IsVisible(bContextMenu);
        }

        /// <summary>
        /// このコマンドを表すアイテムがUIから削除された後に呼び出されます。
        /// </summary>
        /// <param name="originalCommand">カスタマイズされているコマンド。</param>
        public void RemovedFromUI(_3S.CoDeSys.Core.Commands.ICommand originalCommand)
        {
            // Counterpart to AddedToUI: it forwards removal so the original can undo whatever it
            // did when added.
            originalCommand.RemovedFromUI();
        }
        #endregion
    }
}
