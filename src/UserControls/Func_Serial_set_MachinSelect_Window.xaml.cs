/*
 * A modal dialog for choosing the serial machine for Func_Serial_Set. It offers two three-level
 * pickers, maker then type then model: one built from Common.Machine_lst and one from the user
 * list Common.Machine_u_lst, each on its own tab of tabMachine. Both pickers fill the shared
 * static Common.viewItems collections, and each upper-level choice rebuilds the levels below it.
 * Picking a model stores it in _takeout and enables OK, which writes the choice into
 * Common.g_Func_Serial_Set. Context-menu handlers delete, rename or move down user entries through
 * Common.main.UserMashine_Edit, reload the user file and call MechaUpdate to rebuild the user
 * picker and restore its selection.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static WelvaVia.Forms.SerialMachineExport;

namespace WelvaVia.UserControls
{
  public partial class Func_Serial_set_MachinSelect_Window : Window
  {
    /// <summary>
    /// Names the three list levels. Num comes after them, so its value (3) is their count.
    /// </summary>
    public enum User_List_No
    {
      lst1_Maker,
      lst2_Type,
      lst3_Model,
      Num
    }

    /// <summary>
    /// Builds both pickers and re-selects the machine already stored in Common.g_Func_Serial_Set:
    /// Machine_type 0 looks it up through Common.Machine_lst[index], and Machine_type 1 looks it up
    /// through MechaData's Maker, Kind and Model names.
    /// </summary>
    public Func_Serial_set_MachinSelect_Window(int index, Func_Serial_Set set)
    {
      this.InitializeComponent();

      // The window binds to the static chenge object, which every instance shares. Each list then
      // sets its own DataContext when it is filled.
      this.DataContext = chenge;

      this._Func_serial = set;
      this.m_Index = index;

      // The view collections are static and keep rows from an earlier opening of the dialog, so
      // they are emptied before they are refilled.
      Common.viewItems_Machine_lst1.Clear();
      Common.viewItems_Machine_lst2.Clear();
      Common.viewItems_Machine_lst3.Clear();
      this.lst1_File_Add();

      Common.viewItems_Machine_u_lst1.Clear();
      Common.viewItems_Machine_u_lst2.Clear();
      Common.viewItems_Machine_u_lst3.Clear();
      this.lst1_File_u_Add();

      // The user tab starts with no maker selected and no type or model rows. Only the
      // Machine_type 1 branch below fills them.
      this.lst1_u.UnselectAll();
      
      Common.viewItems_Machine_u_lst2.Clear();
      Common.viewItems_Machine_u_lst3.Clear();

      // Each level is filled only after the level above it is chosen, because lst2_File_Add and
      // lst3_File_Add take the maker and type names as filters.
      if (Common.g_Func_Serial_Set.Machine_type == 0)
      {
        // Makers are deduplicated, so at most one row matches. If the stored maker is missing,
        // lst1 keeps no selection.
        for (int i = 0; i < Common.viewItems_Machine_lst1.Count; i++)
        {
          if (Common.viewItems_Machine_lst1[i].Maker == Common.Machine_lst[index].Kind)
          {
            this.lst1.SelectedIndex = i;
          }
        }

        // This filters by the stored entry's Kind directly, not by the selected row, so the type
        // rows appear even when no maker row matched.
        this.lst2_File_Add(Common.Machine_lst[index].Kind);

        for (int i = 0; i < Common.viewItems_Machine_lst2.Count; i++)
        {
          if (Common.viewItems_Machine_lst2[i].Type == Common.Machine_lst[index].Type)
          {
            this.lst2.SelectedIndex = i;
          }
        }

        this.lst3_File_Add(Common.Machine_lst[index].Kind, Common.Machine_lst[index].Type);

        for (int i = 0; i < Common.viewItems_Machine_lst3.Count; i++)
        {
          if (Common.viewItems_Machine_lst3[i].Name == Common.Machine_lst[index].Name)
          {
            this.lst3.SelectedIndex = i;
          }
        }
      }
      else if (Common.g_Func_Serial_Set.Machine_type == 1)
      {
        // If no user maker matches MechaData.Maker, maker stays empty. The lower lists are then
        // filled only with entries whose Kind is empty, and type stays empty as well.
        string maker = "";
        string type = "";

        for (int i = 0; i < Common.viewItems_Machine_u_lst1.Count; i++)
        {
          if (Common.viewItems_Machine_u_lst1[i].Maker == Common.g_Func_Serial_Set.MechaData.Maker)
          {
            maker = Common.viewItems_Machine_u_lst1[i].Maker;
            this.lst1_u.SelectedIndex = i; 
          }
        }

        // lst2_File_u_Add also sets _takeout to null, so this constructor leaves no choice pending
        // and OK is not enabled here.
        this.lst2_File_u_Add(maker);

        for (int i = 0; i < Common.viewItems_Machine_u_lst2.Count; i++)
        {
          if (Common.viewItems_Machine_u_lst2[i].Type == Common.g_Func_Serial_Set.MechaData.Kind)
          {
            this.lst2_u.SelectedIndex = i;
            type = Common.viewItems_Machine_u_lst2[i].Type;
          }
        }

        this.lst3_File_u_Add(maker, type);

        for (int i = 0; i < Common.viewItems_Machine_u_lst3.Count; i++)
        {
          if (Common.viewItems_Machine_u_lst3[i].Name == Common.g_Func_Serial_Set.MechaData.Model)
          {
            this.lst3_u.SelectedIndex = i;
          }
        }
      }
    }

    /// <summary>
    /// Rebuilds the user picker after the user file has been edited and reloaded. It re-selects
    /// either the pending choice or, when there is none, the machine stored in the settings.
    /// </summary>
    void MechaUpdate()
    {
      Common.viewItems_Machine_u_lst1.Clear();
      Common.viewItems_Machine_u_lst2.Clear();
      Common.viewItems_Machine_u_lst3.Clear();
      this.lst1_File_u_Add();

      this.lst1_u.UnselectAll();

      Common.viewItems_Machine_u_lst2.Clear();
      Common.viewItems_Machine_u_lst3.Clear();
      
      int index = 0;
      string maker = "";
      string kind = "";
      string model = "";

      // The values are copied into locals before any list is refilled, because lst2_File_u_Add
      // clears _takeout. When _takeout is non-null its Kind, Type and Name give the maker, kind
      // and model.
      if (this._takeout != null)
      {
        index = _takeout.Index;
        maker = _takeout.Kind;
        kind = _takeout.Type;
        model = _takeout.Name;
      }
      else
      {
        index = this.m_Index;
        maker = Common.g_Func_Serial_Set.MechaData.Maker;
        kind = Common.g_Func_Serial_Set.MechaData.Kind;
        model = Common.g_Func_Serial_Set.MechaData.Model;
      }

      try
      {
        // If the same name appears twice, the last matching row is the one left selected.
        for (int i = 0; i < Common.viewItems_Machine_u_lst1.Count; i++)
        {
          if (Common.viewItems_Machine_u_lst1[i].Maker == maker)
          {
            this.lst1_u.SelectedIndex = i;
          }
        }

        // The lower lists are filled by the remembered maker and category names, so a deleted or
        // renamed name simply leaves them empty.
        this.lst2_File_u_Add(maker);

        for (int i = 0; i < Common.viewItems_Machine_u_lst2.Count; i++)
        {
          if (Common.viewItems_Machine_u_lst2[i].Type == kind)
          {
            this.lst2_u.SelectedIndex = i;
          }
        }

        this.lst3_File_u_Add(maker, kind);

        for (int i = 0; i < Common.viewItems_Machine_u_lst3.Count; i++)
        {
          if (Common.viewItems_Machine_u_lst3[i].Name == model)
          {
            this.lst3_u.SelectedIndex = i;
          }
        }
      }
      catch (ArgumentOutOfRangeException ex)
      {
        // If re-selection runs past a list's range, the user tab is reset to no maker selected and
        // no lower rows, so no partial selection is left showing.
        Console.WriteLine(ex.Message);
        this.lst1_u.UnselectAll();
        Common.viewItems_Machine_u_lst2.Clear();
        Common.viewItems_Machine_u_lst3.Clear();
      }
    }


    /// <summary>
    /// Choosing a built-in maker rebuilds the type list, empties the models and drops any pending
    /// choice. OK is disabled until a model is chosen again.
    /// </summary>
    private void lst1_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListView lst = (ListView)sender;
      Common.Machine_Lst_Maker item = (Common.Machine_Lst_Maker)lst.SelectedItem;
      if (item == null) return;

      this.lst2_File_Add(item.Maker);
      this.btn_OK.IsEnabled = false;

      // The last row is the extra entry appended by lst1_File_Add. Choosing it picks that entry at
      // once through Other_Click, with no type or model step. For example, with 4 rows,
      // SelectedIndex 3 gives 3 + 1 == 4.
      if (lst.SelectedIndex + 1 == lst.Items.Count)
      {
        this.Other_Click();
      }
    }

    private void lst2_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListView lst = (ListView)sender;
      Common.Machine_Lst_Type item = (Common.Machine_Lst_Type)lst.SelectedItem;
      if (item == null) return;

      // The model list needs both names, so a type selection is ignored while no maker is
      // selected.
      Common.Machine_Lst_Maker mak = (Common.Machine_Lst_Maker)this.lst1.SelectedItem;
      if (mak == null)
      {
        return;
      }
      this.lst3_File_Add(mak.Maker, item.Type);
      this.btn_OK.IsEnabled = false;


      if (lst.SelectedIndex + 1 == lst.Items.Count)
      {
        this.Other_Click();
      }
    }

    /// <summary>
    /// Choosing a model makes it the pending choice and clears the other picker, so only one tab
    /// shows a selection when OK is pressed.
    /// </summary>
    private void lst3_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListView lst = (ListView)sender;
      Common.Machine_Lst item = (Common.Machine_Lst)lst.SelectedItem;
      if (item == null) return;

      this._takeout = item;

      // DefOrUser records which list the entry came from. The lists that are cleared are those of
      // the other source.
      if (this._takeout.DefOrUser == (int)Common.Machine_Kubun.Default)
      {
        this.lst1_u.UnselectAll();
        Common.viewItems_Machine_u_lst2.Clear();
        Common.viewItems_Machine_u_lst3.Clear();
      }
      else
      {
        this.lst1.UnselectAll();
        Common.viewItems_Machine_lst2.Clear();
        Common.viewItems_Machine_lst3.Clear();
      }

      this.btn_OK.IsEnabled = true;
    }

    /// <summary>
    /// Lists each distinct Kind of Common.Machine_lst in first-seen order, skipping element 0. The
    /// element at st0_Index0 is then added as the final row, and lst1_SelectionChanged treats that
    /// row specially.
    /// </summary>
    private void lst1_File_Add()
    {
      Common.Machine_Lst_Maker wkItem;

      // For example, with Kinds [x, A, B, A] this loop gives rows A and B, and the st0_Index0
      // entry's Kind is then appended as a third row.
      for (int i = 1; i < Common.Machine_lst.Count; i++)
      {
        Common.Machine_Lst_Maker item = new Common.Machine_Lst_Maker();
        item.Maker = Common.Machine_lst[i].Kind;

        if (Common.viewItems_Machine_lst1.Count == 0)
        {
          Common.viewItems_Machine_lst1.Add(item);
          continue;
        }

        // addFlg is set when the Kind is already listed, so each maker appears once.
        bool addFlg = false;
        for (int j = 0; j < Common.viewItems_Machine_lst1.Count; j++)
        {
          if (Common.viewItems_Machine_lst1[j].Maker == Common.Machine_lst[i].Kind)
          {
            addFlg = true;
          }
        }
        if (addFlg == false)
        {
          Common.viewItems_Machine_lst1.Add(item);
        }
      }

      wkItem = new Common.Machine_Lst_Maker();
      wkItem.Maker = Common.Machine_lst[(int)Common.User_List_Type.st0_Index0].Kind;
      Common.viewItems_Machine_lst1.Add(wkItem);

      this.lst1.DataContext = Common.viewItems_Machine_lst1;
    }

    /// <summary>
    /// Same deduplication as lst1_File_u_Add's built-in twin, but over every user entry starting
    /// from 0, and with no extra final row.
    /// </summary>
    private void lst1_File_u_Add()
    {
      for (int i = 0; i < Common.Machine_u_lst.Count; i++)
      {
        Common.Machine_Lst_Maker item = new Common.Machine_Lst_Maker();
        item.Maker = Common.Machine_u_lst[i].Kind;

        if (Common.viewItems_Machine_u_lst1.Count == 0)
        {
          Common.viewItems_Machine_u_lst1.Add(item);
          continue;
        }

        bool addFlg = false;
        for (int j = 0; j < Common.viewItems_Machine_u_lst1.Count; j++)
        {
          if (Common.viewItems_Machine_u_lst1[j].Maker == Common.Machine_u_lst[i].Kind)
          {
            addFlg = true;
          }
        }
        if (addFlg == false)
        {
          Common.viewItems_Machine_u_lst1.Add(item);
        }
      }

      this.lst1_u.DataContext = Common.viewItems_Machine_u_lst1;
    }

    /// <summary>
    /// Lists the distinct Types under one maker and clears the model list. It sets _takeout to
    /// null, so any change of maker discards the pending choice.
    /// </summary>
    private void lst2_File_Add(string Maker)
    {
      Common.viewItems_Machine_lst2.Clear();
      Common.viewItems_Machine_lst3.Clear();
      this._takeout = null;

      for (int i = 1; i < Common.Machine_lst.Count; i++)
      {
        if (Common.Machine_lst[i].Kind != Maker) continue;

        Common.Machine_Lst_Type item = new Common.Machine_Lst_Type();
        item.Type = Common.Machine_lst[i].Type;

        if (Common.viewItems_Machine_lst2.Count == 0)
        {
          Common.viewItems_Machine_lst2.Add(item);
          continue;
        }

        bool addFlg = false;
        for (int j = 0; j < Common.viewItems_Machine_lst2.Count; j++)
        {
          if (Common.viewItems_Machine_lst2[j].Type == Common.Machine_lst[i].Type)
          {
            addFlg = true;
          }
        }
        if (addFlg == false)
        {
          Common.viewItems_Machine_lst2.Add(item);
        }
      }

      // The extra last row is added unless the maker is the text of the "Other" resource. Choosing
      // that extra row in lst2 then runs Other_Click.
      if (Maker != Common.main.FindResource("Other").ToString())
      {
        Common.Machine_Lst_Type wkItem = new Common.Machine_Lst_Type();
        wkItem.Type = Common.Machine_lst[(int)Common.User_List_Type.st0_Index0].Type;
        Common.viewItems_Machine_lst2.Add(wkItem);
      }  

      this.lst2.DataContext = Common.viewItems_Machine_lst2;
    }

    /// <summary>
    /// The user version of lst2_File_Add. It reads from index 0, adds no extra row, and also clears
    /// _takeout.
    /// </summary>
    private void lst2_File_u_Add(string Maker)
    {
      Common.viewItems_Machine_u_lst2.Clear();
      Common.viewItems_Machine_u_lst3.Clear();
      this._takeout = null;

      for (int i = 0; i < Common.Machine_u_lst.Count; i++)
      {
        if (Common.Machine_u_lst[i].Kind != Maker) continue;

        Common.Machine_Lst_Type item = new Common.Machine_Lst_Type();
        item.Type = Common.Machine_u_lst[i].Type;

        if (Common.viewItems_Machine_u_lst2.Count == 0)
        {
          Common.viewItems_Machine_u_lst2.Add(item);
          continue;
        }

        bool addFlg = false;
        for (int j = 0; j < Common.viewItems_Machine_u_lst2.Count; j++)
        {
          if (Common.viewItems_Machine_u_lst2[j].Type == Common.Machine_u_lst[i].Type)
          {
            addFlg = true;
          }
        }
        if (addFlg == false)
        {
          Common.viewItems_Machine_u_lst2.Add(item);
        }
      }

      this.lst2_u.DataContext = Common.viewItems_Machine_u_lst2;
    }

    /// <summary>
    /// Adds the full Machine_lst entries whose Kind and Type both match, so each model row is the
    /// same object that lst3_SelectionChanged stores in _takeout.
    /// </summary>
    private void lst3_File_Add(string Maker, string Type)
    {
      Common.viewItems_Machine_lst3.Clear();

      for (int i = 1; i < Common.Machine_lst.Count; i++)
      {
        if (Common.Machine_lst[i].Kind == Maker && Common.Machine_lst[i].Type == Type)
        {
          Common.viewItems_Machine_lst3.Add(Common.Machine_lst[i]);
        }
      }

      // Unless the type is the "Other" resource text, the st0_Index0 entry is added as a final
      // model row and can be picked like any other model.
      if (Type != Common.main.FindResource("Other").ToString())
      {
        Common.viewItems_Machine_lst3.Add(Common.Machine_lst[(int)Common.User_List_Type.st0_Index0]);
      }

      this.lst3.DataContext = Common.viewItems_Machine_lst3;
    }

    /// <summary>
    /// Fills the user model list with the matching Machine_u_lst entries, in file order and with no
    /// extra row.
    /// </summary>
    private void lst3_File_u_Add(string Maker, string Type)
    {
      Common.viewItems_Machine_u_lst3.Clear();

      for (int i = 0; i < Common.Machine_u_lst.Count; i++)
      {
        if (Common.Machine_u_lst[i].Kind == Maker && Common.Machine_u_lst[i].Type == Type)
        {
          Common.viewItems_Machine_u_lst3.Add(Common.Machine_u_lst[i]);
        }
      }

      this.lst3_u.DataContext = Common.viewItems_Machine_u_lst3;
    }

    /// <summary>
    /// Picks the st0_Index0 entry directly as the choice, clears the picker of the other source and
    /// enables OK.
    /// </summary>
    private void Other_Click()
    {
      this._takeout = Common.Machine_lst[(int)Common.User_List_Type.st0_Index0];

      if (this._takeout.DefOrUser == (int)Common.Machine_Kubun.Default)
      {
        this.lst1_u.UnselectAll();
        Common.viewItems_Machine_u_lst2.Clear();
        Common.viewItems_Machine_u_lst3.Clear();
      }
      else
      {
        this.lst1.UnselectAll();
        Common.viewItems_Machine_lst2.Clear();
        Common.viewItems_Machine_lst3.Clear();
      }

      this.btn_OK.IsEnabled = true;
    }

    /// <summary>
    /// OK copies the pending entry's Name and Index into the settings and updates the main label
    /// through Common.chenge. Machine_type ends as the entry's DefOrUser, which the next opening
    /// reads to choose the branch and the tab.
    /// </summary>
    private void btn_OK_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // If no device was chosen (a null takeout), OK closes without ok set and leaves the settings untouched.
      if (this._takeout != null)
      {
        Common.chenge.Set_Func_serial_set_lbl8_Text(this._takeout.Name);
        Common.g_Func_Serial_Set.Machine_name = this._takeout.Name;
        Common.g_Func_Serial_Set.Machine_index = this._takeout.Index;
        Common.g_Func_Serial_Set.Machine_type = this.tabMachine.SelectedIndex;
        Common.g_Func_Serial_Set.Machine_type = this._takeout.DefOrUser;
        this._ok = true;
      }

      Close();
    }

    /// <summary>
    /// Closes without touching _ok or the settings.
    /// </summary>
    private void btn_Cancel_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Choosing a user maker rebuilds the user type list, which also drops the pending choice. OK
    /// is disabled until a model is chosen.
    /// </summary>
    private void lst1_u_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListView lst = (ListView)sender;
      Common.Machine_Lst_Maker item = (Common.Machine_Lst_Maker)lst.SelectedItem;

      if (item == null)
      {
        return;
      }

      this.lst2_File_u_Add(item.Maker);
      this.btn_OK.IsEnabled = false;
    }

    /// <summary>
    /// Needs a selected user maker as well, because the user model list is filtered by both names.
    /// </summary>
    private void lst2_u_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListView lst = (ListView)sender;
      Common.Machine_Lst_Type item = (Common.Machine_Lst_Type)lst.SelectedItem;

      if (item == null)
      {
        return;
      }

      Common.Machine_Lst_Maker mak = (Common.Machine_Lst_Maker)this.lst1_u.SelectedItem;
      if (mak == null)
      {
        return;
      }
      this.lst3_File_u_Add(mak.Maker, item.Type);
      this.btn_OK.IsEnabled = false;
    }

    /// <summary>
    /// Works like lst3_SelectionChanged for user entries: the model becomes the pending choice and
    /// the other picker is cleared.
    /// </summary>
    private void lst3_u_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ListView lst = (ListView)sender;
      Common.Machine_Lst item = (Common.Machine_Lst)lst.SelectedItem;

      if (item == null)
      {
        return;
      }

      this._takeout = item;

      if (this._takeout.DefOrUser == (int)Common.Machine_Kubun.Default)
      {
        this.lst1_u.UnselectAll();
        Common.viewItems_Machine_u_lst2.Clear();
        Common.viewItems_Machine_u_lst3.Clear();
      }
      else
      {
        this.lst1.UnselectAll();
        Common.viewItems_Machine_lst2.Clear();
        Common.viewItems_Machine_lst3.Clear();
      }

      this.btn_OK.IsEnabled = true;
    }

    /// <summary>
    /// SelectionChanged is a routed event, so changes made in the ListViews inside the tabs also
    /// reach this handler. The OriginalSource check limits it to real tab switches.
    /// </summary>
    private void tabMachine_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (e.OriginalSource is TabControl && this._takeout != null)
      {
        // OK stays usable only while the visible tab is the source of the pending entry. For
        // example, a user entry with DefOrUser 1 disables OK on tab 0.
        if (this.tabMachine.SelectedIndex == this._takeout.DefOrUser)
        {
          this.btn_OK.IsEnabled = true;
        }
        else
        {
          this.btn_OK.IsEnabled = false;
        }
      }
    }

    /// <summary>
    /// Once the window is shown, it opens on the tab that matches the stored Machine_type.
    /// </summary>
    private void Window_ContentRendered(object sender, EventArgs e)
    {
      this.tabMachine.SelectedIndex = Common.g_Func_Serial_Set.Machine_type;
    }

    public Func_Serial_Set Func_serial
    {
      get { return this._Func_serial; }
      set { this._Func_serial = value; }
    }
    private Func_Serial_Set _Func_serial;

    /// <summary>
    /// The index into Common.Machine_lst given to the constructor. MechaUpdate uses it when there
    /// is no pending entry.
    /// </summary>
    int m_Index;

    public Common.Machine_Lst takeout
    {
      get { return this._takeout; }
      set { this._takeout = value; }
    }
    /// <summary>
    /// The pending choice. It is set by a model selection or by Other_Click, cleared whenever a
    /// type list is rebuilt, and read by OK, by tabMachine_SelectionChanged and by MechaUpdate.
    /// </summary>
    private Common.Machine_Lst _takeout;

    public bool ok
    {
      get { return this._ok; }
      set { this._ok = value; }
    }
    /// <summary>
    /// Set to true only when OK is pressed with a pending entry, after the settings have been
    /// written.
    /// </summary>
    private bool _ok;

    bool _ok_IsEnabled;
    /// <summary>
    /// Static, so every instance of the window binds to the same object and sees the same values.
    /// </summary>
    public static DataChenge chenge = new DataChenge();

    /// <summary>
    /// Bindable values for the window. Each setter raises PropertyChanged with the property's own
    /// name, and that string must match exactly for bindings to refresh.
    /// </summary>
    public class DataChenge : INotifyPropertyChanged
    {
      public bool Other_Check
      {
        get { return this._Other_Check; }
        set
        {
          this._Other_Check = value;
          OnPropertyChanged("Other_Check");
        }
      }
      private bool _Other_Check;

      public int MachinSelectWindow_tab_pnl3_width_t
      {
        get { return this._MachinSelectWindow_tab_pnl3_width_t; }
        set
        {
          this._MachinSelectWindow_tab_pnl3_width_t = value;
          OnPropertyChanged("MachinSelectWindow_tab_pnl3_width_t");
        }
      }
      private int _MachinSelectWindow_tab_pnl3_width_t;

      public int MachinSelectWindow_tab_pnl3_width_f
      {
        get { return this._MachinSelectWindow_tab_pnl3_width_f; }
        set
        {
          this._MachinSelectWindow_tab_pnl3_width_f = value;
          OnPropertyChanged("MachinSelectWindow_tab_pnl3_width_f");
        }
      }
      private int _MachinSelectWindow_tab_pnl3_width_f;

      public int MachinSelectWindow_tab_pnl3_height_t
      {
        get { return this._MachinSelectWindow_tab_pnl3_height_t; }
        set
        {
          this._MachinSelectWindow_tab_pnl3_height_t = value;
          OnPropertyChanged("MachinSelectWindow_tab_pnl3_height_t");
        }
      }
      private int _MachinSelectWindow_tab_pnl3_height_t;

      public int MachinSelectWindow_tab_pnl3_height_f
      {
        get { return this._MachinSelectWindow_tab_pnl3_height_f; }
        set
        {
          this._MachinSelectWindow_tab_pnl3_height_f = value;
          OnPropertyChanged("MachinSelectWindow_tab_pnl3_height_f");
        }
      }
      private int _MachinSelectWindow_tab_pnl3_height_f;

      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Raising the event with no subscribers is skipped, because a null delegate would throw.
      /// </summary>
      private void OnPropertyChanged(string name)
      {
        if (PropertyChanged == null)
        {
          return;
        }
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }

    private void MenuItem_Click(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Deletes a user maker, type or model, chosen by which row type the menu was opened on. If the
    /// current settings point at the deleted entry or at anything under it, they are reset to the
    /// "OtherSet" text, index 0 and the built-in tab.
    /// </summary>
    private void Delete_Click(object sender, RoutedEventArgs e)
    {
      int Flag = -1;
      MachineClass iteumEx = new MachineClass();

      // The parameter is identified by its ToString text. For a class without an override this is
      // the type name, such as "WelvaVia.Common+Machine_Lst" for a model row. Flag 0, 1 and 2 mean
      // maker, type and model level.
      if (((MenuItem)sender).CommandParameter != null)
      {
        string ParameterType = ((MenuItem)sender).CommandParameter.ToString();

        if(ParameterType.Contains("Maker"))
        {
          Flag = 0;

          // The names come from the current selections in the user lists, so a maker, type and
          // model must be selected at the level being edited and every level above it.
          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
        }
        else if (ParameterType.Contains("Type"))
        {
          Flag = 1;
          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          Common.Machine_Lst_Type iteum2 = (Common.Machine_Lst_Type)lst2_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
          iteumEx.Kind = iteum2.Type;
        }
        else if (ParameterType == "WelvaVia.Common+Machine_Lst")
        {
          Flag = 2;
          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          Common.Machine_Lst_Type iteum2 = (Common.Machine_Lst_Type)lst2_u.SelectedItem;
          Common.Machine_Lst iteum3 = (Common.Machine_Lst)lst3_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
          iteumEx.Kind = iteum2.Type;
          iteumEx.Model = iteum3.Name;
        }

        if (Flag != -1)
        {
          if (Common.main.MessageBox_Ex_Window((int)Common.MessageBoxID.OK_Cansel, (int)Common.MessageBoxPrm.Only, this.FindResource("選択された機器を削除します。よろしいですか？").ToString()))
          {
            // MechaChgFlg is set when the stored MechaData matches the deleted names at every
            // level down to the deleted one. For example, deleting maker M (Flag 0) matches any
            // stored Kind and Model under M.
            bool MechaChgFlg = false;

            if (Flag == 0)
            {
              if (Common.g_Func_Serial_Set.MechaData.Maker == iteumEx.Maker)
              {
                MechaChgFlg = true;
              }
            }
            else if (Flag == 1)
            {
              if (Common.g_Func_Serial_Set.MechaData.Maker == iteumEx.Maker && 
                  Common.g_Func_Serial_Set.MechaData.Kind == iteumEx.Kind)
              {
                MechaChgFlg = true;
              }
            }
            else if (Flag == 2)
            {
              if (Common.g_Func_Serial_Set.MechaData.Maker == iteumEx.Maker && 
                  Common.g_Func_Serial_Set.MechaData.Kind == iteumEx.Kind &&
                  Common.g_Func_Serial_Set.MechaData.Model == iteumEx.Model)
              {
                MechaChgFlg = true;
              }
            }

            if (MechaChgFlg == true)
            {
              Common.g_Func_Serial_Set.Machine_name = Common.main.FindResource("OtherSet").ToString();
              Common.g_Func_Serial_Set.MechaData.Maker = Common.main.FindResource("OtherSet").ToString();
              Common.g_Func_Serial_Set.MechaData.Kind = Common.main.FindResource("OtherSet").ToString();
              Common.g_Func_Serial_Set.MechaData.Model = Common.main.FindResource("OtherSet").ToString();
              Common.g_Func_Serial_Set.Machine_index = 0;
              Common.g_Func_Serial_Set.Machine_Other = 1;
              Common.g_Func_Serial_Set.Machine_type = 0;

              Common.chenge.Set_Func_serial_set_lbl8_Text(Common.g_Func_Serial_Set.Machine_name);

              tabMachine.SelectedIndex = (int)Common.Machine_Kubun.Default;
            }

            // The entry is removed only after the settings have been reset, and the file is then
            // reread so that MechaUpdate rebuilds from the new Machine_u_lst.
            Common.main.UserMashine_Edit(iteumEx, (int)Common.User_Edit_Status.Delete, Flag, "");
            MainWindow.Read_File_User_SerialMachines();

            MechaUpdate();

            Common.main.MessageBox_Ex_Window((int)Common.MessageBoxID.OK, (int)Common.MessageBoxPrm.Only, 
                                                  this.FindResource("機器情報を削除しました。").ToString());
          }
        }
      }

    }

    /// <summary>
    /// Renames a user maker, type or model through Func_Name_Win. A new name that is already in use
    /// is refused for a model, and for a maker or type it is accepted only after the user agrees to
    /// merge. The settings, the user file and the user picker are then updated.
    /// </summary>
    private void NameChange_Click(object sender, RoutedEventArgs e)
    {
      int Flag = -1;
      MachineClass iteumEx = new MachineClass();


      if (((MenuItem)sender).CommandParameter != null)
      {
        string ParameterType = ((MenuItem)sender).CommandParameter.ToString();

        string ParameterText = "";

        if (ParameterType.Contains("Maker"))
        {
          Flag = 0;

          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
          // The row the menu belongs to is also the CommandParameter, and its text is the starting
          // value for the name dialog.
          Common.Machine_Lst_Maker iteum2 = (Common.Machine_Lst_Maker)((MenuItem)sender).CommandParameter;
          ParameterText = iteum2.Maker;
        }
        else if (ParameterType.Contains("Type"))
        {
          Flag = 1;
          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          Common.Machine_Lst_Type iteum2 = (Common.Machine_Lst_Type)lst2_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
          iteumEx.Kind = iteum2.Type;
          Common.Machine_Lst_Type iteum3 = (Common.Machine_Lst_Type)((MenuItem)sender).CommandParameter;
          ParameterText = iteum3.Type;
        }
        else if (ParameterType == "WelvaVia.Common+Machine_Lst")
        {
          Flag = 2;
          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          Common.Machine_Lst_Type iteum2 = (Common.Machine_Lst_Type)lst2_u.SelectedItem;
          Common.Machine_Lst iteum3 = (Common.Machine_Lst)lst3_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
          iteumEx.Kind = iteum2.Type;
          iteumEx.Model = iteum3.Name;
          Common.Machine_Lst iteum4 = (Common.Machine_Lst)((MenuItem)sender).CommandParameter;
          ParameterText = iteum4.Name;
        }

        if (Flag != -1)
        {
          Func_Name_Win func_win = new Func_Name_Win(ParameterText);
          func_win.Owner = Window.GetWindow(this);
          func_win.ShowDialog();

          // The dialog is modal, so str_Text is final by this point. If the name is unchanged,
          // nothing more is done.
          if (func_win.str_Text != ParameterText)
          {
            bool Overlap = false;

            // Duplicates are checked only against the rows shown at that level: every user maker,
            // the types of the selected maker, or the models of the selected type.
            if (ParameterType.Contains("Maker"))
            {
              for (int i = 0; i < Common.viewItems_Machine_u_lst1.Count; i++)
              {
                if (func_win.str_Text == Common.viewItems_Machine_u_lst1[i].Maker)
                {
                  Overlap = true;
                  break;
                }
              }
            }
            else if (ParameterType.Contains("Type"))
            {
              for (int i = 0; i < Common.viewItems_Machine_u_lst2.Count; i++)
              {
                if (func_win.str_Text == Common.viewItems_Machine_u_lst2[i].Type)
                {
                  Overlap = true;
                  break;
                }
              }
            }
            else if (ParameterType == "WelvaVia.Common+Machine_Lst")
            {
              for (int i = 0; i < Common.viewItems_Machine_u_lst3.Count; i++)
              {
                if (func_win.str_Text == Common.viewItems_Machine_u_lst3[i].Name)
                {
                  Overlap = true;
                  break;
                }
              }
            }

            if (Overlap == true)
            {
              // Model names may not repeat under one type, so this path returns without changing
              // anything.
              if (ParameterType == "WelvaVia.Common+Machine_Lst")
              {
                Common.main.MessageBox_Ex_Window(
                  (int)Common.MessageBoxID.OK, 2, this.FindResource("設定した名前は既に保存されています。").ToString() + "\r\n" + this.FindResource("型名を重複させることはできません。").ToString());
                return;
              }
              else
              {
                if (!Common.main.MessageBox_Ex_Window(
                  (int)Common.MessageBoxID.OK_Cansel, (int)Common.MessageBoxPrm.Only, this.FindResource("設定した名前は既に保存されています。").ToString() + "\r\n" + this.FindResource("既に保存されているメーカー/種類と結合しますか？").ToString()))
                {
                  return;
                }
              }
            }
            else
            {
              if (!Common.main.MessageBox_Ex_Window(
                (int)Common.MessageBoxID.OK_Cansel, (int)Common.MessageBoxPrm.Only, this.FindResource("選択されたメーカー/機種/機器名を変更します。よろしいですか？").ToString()))
              {
                return;
              }
            }

            // The live settings follow the rename only when they point at the entry being renamed
            // or at something under it. Only a model rename also changes the displayed machine name.
            if ((Flag != (int)MachineClass.Change_Class_Type.Model || Common.g_Func_Serial_Set.MechaData.Model == iteumEx.Model) &&
              (Flag == (int)MachineClass.Change_Class_Type.Maker || Common.g_Func_Serial_Set.MechaData.Kind == iteumEx.Kind) &&
              Common.g_Func_Serial_Set.MechaData.Maker == iteumEx.Maker)
            {
              // For example, with Flag set to Kind and stored MechaData (M, K, X), renaming K
              // under M passes the first test because the flag is not Model. It passes the second
              // because Kind equals K and the third because Maker equals M, so Kind becomes the
              // new text.
              if (Flag == (int)MachineClass.Change_Class_Type.Maker)
              {
                Common.g_Func_Serial_Set.MechaData.Maker = func_win.str_Text;
              }
              else if (Flag == (int)MachineClass.Change_Class_Type.Kind)
              {
                Common.g_Func_Serial_Set.MechaData.Kind = func_win.str_Text;
              }
              else if (Flag == (int)MachineClass.Change_Class_Type.Model)
              {
                Common.g_Func_Serial_Set.MechaData.Model = func_win.str_Text;
                Common.g_Func_Serial_Set.Machine_name = func_win.str_Text;
                Common.chenge.Set_Func_serial_set_lbl8_Text(Common.g_Func_Serial_Set.Machine_name);
              }
            }

            // The file edit receives the old names in iteumEx, the level in Flag and the new name.
            // Reading the file again before MechaUpdate lets the rebuilt lists show the new name.
            Common.main.UserMashine_Edit(iteumEx, (int)Common.User_Edit_Status.NameChg, Flag, func_win.str_Text);
            MainWindow.Read_File_User_SerialMachines();

            MechaUpdate();

            Common.main.MessageBox_Ex_Window(
              (int)Common.MessageBoxID.OK, (int)Common.MessageBoxPrm.Only, this.FindResource("機器情報を変更しました。").ToString());
          }
        }
      }
    }

    private void MenuItem_Click_1(object sender, RoutedEventArgs e)
    {
    }

    private void Up_Click(object sender, RoutedEventArgs e)
    {

    }

    /// <summary>
    /// Moves the selected user maker, type or model down by one edit of the user file. It collects
    /// the names in the same way as Delete_Click, with no confirmation step.
    /// </summary>
    private void Down_Click(object sender, RoutedEventArgs e)
    {
      int Flag = -1;
      MachineClass iteumEx = new MachineClass();

      if (((MenuItem)sender).CommandParameter != null)
      {
        string ParameterType = ((MenuItem)sender).CommandParameter.ToString();

        if (ParameterType.Contains("Maker"))
        {
          Flag = 0;

          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
        }
        else if (ParameterType.Contains("Type"))
        {
          Flag = 1;
          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          Common.Machine_Lst_Type iteum2 = (Common.Machine_Lst_Type)lst2_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
          iteumEx.Kind = iteum2.Type;
        }
        else if (ParameterType == "WelvaVia.Common+Machine_Lst")
        {
          Flag = 2;
          Common.Machine_Lst_Maker iteum = (Common.Machine_Lst_Maker)lst1_u.SelectedItem;
          Common.Machine_Lst_Type iteum2 = (Common.Machine_Lst_Type)lst2_u.SelectedItem;
          Common.Machine_Lst iteum3 = (Common.Machine_Lst)lst3_u.SelectedItem;
          iteumEx.Maker = iteum.Maker;
          iteumEx.Kind = iteum2.Type;
          iteumEx.Model = iteum3.Name;
        }

        if (Flag != -1)
        {
          // MechaUpdate restores the selection after the reload, using the pending entry's names
          // when there is one.
          Common.main.UserMashine_Edit(iteumEx, (int)Common.User_Edit_Status.DownLd, Flag, "");
          MainWindow.Read_File_User_SerialMachines();

          MechaUpdate();
        }
      }
    }
  }
}
