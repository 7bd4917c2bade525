namespace Welbetor.IA.iPCS.Platform.View.CWF.Ribbon.Properties {
    /// <summary>
    ///   リソースのローカライズなどに使用する、型指定された文字列リソースです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが
    // ResGen または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Resources {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        private Resources()
        {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welbetor.IA.iPCS.Platform.View.CWF.Ribbon.Properties.Resources", typeof(Resources).Assembly);
                    _resourceManager = temp;
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   このリソース型を使用して、すべてのリソース検索に対して
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   バインドされた解除値が適切ではないことを示すエラー メッセージが格納されます。
        /// </summary>
        public static string BindingSourceNotEnoughError {
            get {
                return ResourceManager.GetString("BindingSourceNotEnoughError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   リボン メニューの最小化 に類似したローカライズされた文字列を検索します。
        /// </summary>
        public static string MinimizeRibbonMenu {
            get {
                return ResourceManager.GetString("MinimizeRibbonMenu", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメーターの型が不正であったことを示すエラー メッセージが格納されます。
        /// </summary>
        public static string ParameterTypeError {
            get {
                return ResourceManager.GetString("ParameterTypeError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   バインドされた最初のパラメーターがブール型ではないことを示すエラー メッセージが格納されます。
        /// </summary>
        public static string ScrollVisibilityConverterFirstBindingError {
            get {
                return ResourceManager.GetString("ScrollVisibilityConverterFirstBindingError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   第 2 ブール値のバインドの解除値が不適切であることを示すエラー メッセージが格納されます。
        /// </summary>
        public static string ScrollVisibilityConverterSecondBindingError {
            get {
                return ResourceManager.GetString("ScrollVisibilityConverterSecondBindingError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   ターゲットの型が不正であったことを示すエラー メッセージが格納されます。
        /// </summary>
        public static string TargetTypeError {
            get {
                return ResourceManager.GetString("TargetTypeError", _resourceCulture);
            }
        }
    }
}
