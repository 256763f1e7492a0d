using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// アセンブリに関する一般情報は次の属性セットをとおして制御されます。
// アセンブリに関連付けられている情報を変更するには、
// これらの属性値を変更してください。
[assembly: AssemblyTitle("WelvaVia")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("WelvaVia")]
[assembly: AssemblyCopyright("Copyright ©  2016")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible を false に設定すると、その型はこのアセンブリ内で COM コンポーネントから 
// 参照不可能になります。COM からこのアセンブリ内の型にアクセスする場合は、
// その型の ComVisible 属性を true に設定してください。
[assembly: ComVisible(false)]

//アセンブリの GUID
[assembly: Guid("91d077d5-28b7-48b0-a7fc-1f8d3e6b707d")]

// アセンブリのバージョン情報は次の 4 つの値で構成されています:
//
//      メジャー バージョン
//      マイナー バージョン 
//      ビルド番号
//      Revision
//
[assembly: AssemblyVersion("1.31.1.31")]
[assembly: AssemblyFileVersion("1.31.1.31")]

// XAMLファイル（テーマ辞書取得用）
[assembly: System.Windows.ThemeInfo(

        System.Windows.ResourceDictionaryLocation.None,                //テーマ別リソースの場所　リソースがページや他のテーマのアセンブリに存在しないので、物理的な場所無し
        System.Windows.ResourceDictionaryLocation.SourceAssembly       //汎用リソースの場所　このアセンブリの Themes/Generic.xaml
)]
[assembly: InternalsVisibleTo("WelvaVia.Tests")]
