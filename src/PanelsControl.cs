using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace IPPHONE4WINDOWS
{
    public class PanelsControl
    {
        public enum ANIMATION_TYPE
        {
            AT_SETTINGS,    //тип анимации определяется настройками
            AT_AUTO,        //анимация определяется переходом от левой к правой и наоборот
            AT_TO_LEFT,
            AT_TO_RIGHT,
            AT_TO_TOP,
            AT_TO_BOTTOM,
            AT_NO_ANIMATION,
        };

        private int Left = 0;
        private int Top = 0;

        private int Width = 0;
        private int Height = 0;

        private Form MainFrm = null;

        private List<Panel> Panels_list = new List<Panel>(); //содержит объекты типа Panel
        private SortedDictionary<string, int> Panels_map = new SortedDictionary<string, int>();     //хранит соотвествие имени панели индексу в Panels_list

        private SortedDictionary<string, TBButtonClass> Buttons_map = new SortedDictionary<string, TBButtonClass>();     //хранит кнопки для панелей (при переходе будут меняться у них свойства)

        private SortedDictionary<string, Control> FocusControl_map = new SortedDictionary<string, Control>();      //для панелей, после перехода на которые фокус должен устанавливаться на определенный контрол (по умолчанию - на саму панель)


        private int SelectedIdx = -1;       //выделенная панель
        private int SwitchToIdx = -1;       //панель, на которую переключаемся

        private string SelectedName = "";
        private string SwitchToName = "";

        private ANIMATION_TYPE SwitchMode = ANIMATION_TYPE.AT_NO_ANIMATION;

        private int Step = 120;

        private System.Windows.Forms.Timer Tmr = new System.Windows.Forms.Timer();

        private Color BackgroundColor = Color.White;
        private Color TextColor = Color.Black;

        public ANIMATION_TYPE AnimationType = ANIMATION_TYPE.AT_NO_ANIMATION;

        public PanelsControl()
        {
           Tmr.Tick += new EventHandler(Tmr_Tick);
           Tmr.Interval = 5;
        }

        void Tmr_Tick(object sender, EventArgs e)
        {
            DoStep();
        }

        //задать позицию контролов (должна быть задана до добавления панелей)
        public void SetDefPostions(Panel panel)
        {
            MainFrm = panel.Parent as Form;
            this.Left = panel.Location.X;
            this.Top = panel.Location.Y;
            this.Width = panel.Width;
            this.Height = panel.Height;
        }

        //добавить панель
        public void AddPanel(string Name, Panel panel, TBButtonClass Button = null, Control FocusControl = null)
        {
            if (false == Panels_map.ContainsKey(Name.ToLower()))
            {
                panel.Hide();
                panel.Location = new Point(Left, Top);
                panel.Width = Width;
                panel.Height = Height;
                panel.BackColor = BackgroundColor;
                panel.ForeColor = TextColor;
                Panels_list.Add(panel);
                Panels_map[Name.ToLower()] = Panels_list.IndexOf(panel);
                if (FocusControl != null) { FocusControl_map[Name.ToLower()] = FocusControl; }
                if (Button != null) { Buttons_map[Name.ToLower()] = Button; }
                MainFrm.Controls.Add(panel);
            }
        }

        //переключение панелей на нужную, передается имя панели
        public bool SwitchTo(string ToName, ANIMATION_TYPE Type = ANIMATION_TYPE.AT_SETTINGS)
        {
            //проверка параметров и т.д.
            if (false == Panels_map.ContainsKey(ToName.ToLower()))
            {
                return false;
            }

            if (ToName.ToLower() == SelectedName.ToLower()) { return true; }

            if (Type == ANIMATION_TYPE.AT_SETTINGS) { Type = AnimationType; }

            if (SelectedName.Length == 0) {Type = ANIMATION_TYPE.AT_NO_ANIMATION;}
            
            if (Type == ANIMATION_TYPE.AT_AUTO)
            {
                if (Panels_map[ToName.ToLower()] > SelectedIdx)
                {
                    Type = ANIMATION_TYPE.AT_TO_LEFT;
                }
                else
                {
                    Type = ANIMATION_TYPE.AT_TO_RIGHT;
                }
            }

            SwitchMode = Type;  //устанавливаем режим переключения
            switch (Type)
            {
                case ANIMATION_TYPE.AT_TO_RIGHT:
                    {
                        //позиционируем в соотвествии с режимом переключения
                        Panels_list[Panels_map[ToName.ToLower()]].Location = new Point(Left, Top);
                        Panels_list[Panels_map[ToName.ToLower()]].Width = 0;

                        //выводим на экран
                        Panels_list[Panels_map[ToName.ToLower()]].Show();
                        
                        SwitchToIdx = Panels_map[ToName.ToLower()];
                        SwitchToName = ToName.ToLower();

                        //кнопки
                        if (Buttons_map.ContainsKey(ToName.ToLower()))
                        {
                            Buttons_map[ToName.ToLower()].Choose();
                        }

                        //запускаем переключатель
                        Tmr.Start();
                        break;
                    }
                case ANIMATION_TYPE.AT_TO_LEFT:
                    {
                        //позиционируем в соотвествии с режимом переключения
                        Panels_list[Panels_map[ToName.ToLower()]].Location = new Point(Left + Width, Top);
                      

                        //выводим на экран
                        Panels_list[Panels_map[ToName.ToLower()]].Show();
                        
                        SwitchToIdx = Panels_map[ToName.ToLower()];
                        SwitchToName = ToName.ToLower();

                        //кнопки
                        if (Buttons_map.ContainsKey(ToName.ToLower()))
                        {
                            Buttons_map[ToName.ToLower()].Choose();
                        }

                        //запускаем переключатель
                        Tmr.Start();
                        break;
                    }
                case ANIMATION_TYPE.AT_NO_ANIMATION:
                    {
                        //позиционируем в соотвествии с режимом переключения
                        Panels_list[Panels_map[ToName.ToLower()]].Location = new Point(Left, Top);

                        //прячем текущую панель
                        if (SelectedName.Length > 0)
                        {
                            Panels_list[Panels_map[SelectedName.ToLower()]].Hide();
                        }

                        SelectedName = ToName;
                        SelectedIdx = Panels_map[SelectedName.ToLower()];
                        SwitchToIdx = Panels_map[ToName.ToLower()];
                        
                        //выводим на экран
                        Panels_list[Panels_map[ToName.ToLower()]].Show();

                        //кнопки
                        if (Buttons_map.ContainsKey(ToName.ToLower()))
                        {
                            Buttons_map[ToName.ToLower()].Choose();
                        }

                        //ставим фокус
                        if (FocusControl_map.ContainsKey(SelectedName.ToLower()))
                        {
                            FocusControl_map[SelectedName.ToLower()].Focus();
                        }
                        break;
                    }
            }
            return true;
        }

        private void DoStep()
        {
            switch (SwitchMode)
            {
                case ANIMATION_TYPE.AT_TO_LEFT:
                    {
                        Panels_list[SelectedIdx].Width -= Step;
                        
                        if (Panels_list[SelectedIdx].Width < Step)
                        {
                            Panels_list[SelectedIdx].Hide();
                            Panels_list[SelectedIdx].Width = Width;
                            Panels_list[SelectedIdx].Location = new Point(Left, Top);

                            SelectedIdx = SwitchToIdx;
                            SelectedName = SwitchToName;

                            Panels_list[SelectedIdx].Width = Width;
                            Panels_list[SelectedIdx].Location = new Point(Left, Top);
                            Panels_list[SelectedIdx].Refresh();
                            Panels_list[SelectedIdx].Focus();

                            if (FocusControl_map.ContainsKey(SelectedName))
                            {
                                FocusControl_map[SelectedName].Focus();
                            }
                            
                            Tmr.Stop();
                            
                            return;
                        }
                        
                        Panels_list[SwitchToIdx].Location = new Point(Left + Panels_list[SelectedIdx].Width, Top);

                        
                        Tmr.Start();
                        
                        break;
                    }
                case ANIMATION_TYPE.AT_TO_RIGHT:
                    {
                        Panels_list[SwitchToIdx].Width += Step;
                        
                        if (Panels_list[SwitchToIdx].Width >= Width)
                        {
                            Panels_list[SelectedIdx].Hide();
                            Panels_list[SwitchToIdx].Width = Width;
                            Panels_list[SwitchToIdx].Location = new Point(Left, Top);

                            SelectedIdx = SwitchToIdx;
                            SelectedName = SwitchToName;

                            Panels_list[SwitchToIdx].Width = Width;
                            Panels_list[SwitchToIdx].Location = new Point(Left, Top);
                            Panels_list[SelectedIdx].Refresh();
                            Panels_list[SelectedIdx].Focus();
           
                            if (FocusControl_map.ContainsKey(SelectedName))
                            {
                                FocusControl_map[SelectedName].Focus();
                            }
                            
                            Tmr.Stop();
                            
                            return;
                        }
                    
                        Panels_list[SelectedIdx].Location = new Point(Left + Panels_list[SwitchToIdx].Width, Top);
                        
                        Tmr.Start();

                        break;
                    }

                default:
                    break;  
            }
        }
    }
}
