using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Shapes;
using Microsoft.VisualBasic.CompilerServices;

namespace MainProgram.MainWindow.Components.Gear
{
    [DesignerGenerated()]
    public class GearDrawing1 : UserControl, IComponentConnector
    {
        public GearDrawing1()
        {
            InitializeComponent();
        }

        private Canvas _svg146;
        private Canvas _g90;
        private Path _path82;
        private Path _path84;
        private Path _path86;
        private Path _path88;
        private Canvas _g120;
        private Path _path92;
        private Path _path94;
        private Path _path96;
        private Path _path98;
        private Path _path100;
        private Path _path102;
        private Path _path104;
        private Path _path106;
        private Path _path108;
        private Path _path110;
        private Path _path112;
        private Path _path114;
        private Path _path116;
        private Path _path118;
        private Canvas _g124;
        private Path _path122;
        private Canvas _g134;
        private Path _path128;
        private Path _path130;
        private Path _path132;
        private Canvas _g144;
        private Path _path138;
        private Path _path140;
        private Path _path142;
        private bool _contentLoaded;

        internal virtual Canvas svg146
        {
            get
            {
                return _svg146;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _svg146 = value;
            }
        }

        internal virtual Canvas g90
        {
            get
            {
                return _g90;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _g90 = value;
            }
        }

        internal virtual Path path82
        {
            get
            {
                return _path82;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path82 = value;
            }
        }

        internal virtual Path path84
        {
            get
            {
                return _path84;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path84 = value;
            }
        }

        internal virtual Path path86
        {
            get
            {
                return _path86;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path86 = value;
            }
        }

        internal virtual Path path88
        {
            get
            {
                return _path88;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path88 = value;
            }
        }

        internal virtual Canvas g120
        {
            get
            {
                return _g120;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _g120 = value;
            }
        }

        internal virtual Path path92
        {
            get
            {
                return _path92;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path92 = value;
            }
        }

        internal virtual Path path94
        {
            get
            {
                return _path94;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path94 = value;
            }
        }

        internal virtual Path path96
        {
            get
            {
                return _path96;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path96 = value;
            }
        }

        internal virtual Path path98
        {
            get
            {
                return _path98;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path98 = value;
            }
        }

        internal virtual Path path100
        {
            get
            {
                return _path100;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path100 = value;
            }
        }

        internal virtual Path path102
        {
            get
            {
                return _path102;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path102 = value;
            }
        }

        internal virtual Path path104
        {
            get
            {
                return _path104;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path104 = value;
            }
        }

        internal virtual Path path106
        {
            get
            {
                return _path106;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path106 = value;
            }
        }

        internal virtual Path path108
        {
            get
            {
                return _path108;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path108 = value;
            }
        }

        internal virtual Path path110
        {
            get
            {
                return _path110;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path110 = value;
            }
        }

        internal virtual Path path112
        {
            get
            {
                return _path112;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path112 = value;
            }
        }

        internal virtual Path path114
        {
            get
            {
                return _path114;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path114 = value;
            }
        }

        internal virtual Path path116
        {
            get
            {
                return _path116;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path116 = value;
            }
        }

        internal virtual Path path118
        {
            get
            {
                return _path118;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path118 = value;
            }
        }

        internal virtual Canvas g124
        {
            get
            {
                return _g124;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _g124 = value;
            }
        }

        internal virtual Path path122
        {
            get
            {
                return _path122;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path122 = value;
            }
        }

        internal virtual Canvas g134
        {
            get
            {
                return _g134;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _g134 = value;
            }
        }

        internal virtual Path path128
        {
            get
            {
                return _path128;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path128 = value;
            }
        }

        internal virtual Path path130
        {
            get
            {
                return _path130;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path130 = value;
            }
        }

        internal virtual Path path132
        {
            get
            {
                return _path132;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path132 = value;
            }
        }

        internal virtual Canvas g144
        {
            get
            {
                return _g144;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _g144 = value;
            }
        }

        internal virtual Path path138
        {
            get
            {
                return _path138;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path138 = value;
            }
        }

        internal virtual Path path140
        {
            get
            {
                return _path140;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path140 = value;
            }
        }

        internal virtual Path path142
        {
            get
            {
                return _path142;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _path142 = value;
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode()]
        public void InitializeComponent()
        {
            if ((_contentLoaded))
                return;
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/ZalviZa;component/mainwindow/components/gear/geardrawing1.xaml", UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode(), EditorBrowsable(EditorBrowsableState.Never)]
        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    {
                        svg146 = ((Canvas)(target));
                        return;
                    }

                case 2:
                    {
                        g90 = ((Canvas)(target));
                        return;
                    }

                case 3:
                    {
                        path82 = ((Path)(target));
                        return;
                    }

                case 4:
                    {
                        path84 = ((Path)(target));
                        return;
                    }

                case 5:
                    {
                        path86 = ((Path)(target));
                        return;
                    }

                case 6:
                    {
                        path88 = ((Path)(target));
                        return;
                    }

                case 7:
                    {
                        g120 = ((Canvas)(target));
                        return;
                    }

                case 8:
                    {
                        path92 = ((Path)(target));
                        return;
                    }

                case 9:
                    {
                        path94 = ((Path)(target));
                        return;
                    }

                case 10:
                    {
                        path96 = ((Path)(target));
                        return;
                    }

                case 11:
                    {
                        path98 = ((Path)(target));
                        return;
                    }

                case 12:
                    {
                        path100 = ((Path)(target));
                        return;
                    }

                case 13:
                    {
                        path102 = ((Path)(target));
                        return;
                    }

                case 14:
                    {
                        path104 = ((Path)(target));
                        return;
                    }

                case 15:
                    {
                        path106 = ((Path)(target));
                        return;
                    }

                case 16:
                    {
                        path108 = ((Path)(target));
                        return;
                    }

                case 17:
                    {
                        path110 = ((Path)(target));
                        return;
                    }

                case 18:
                    {
                        path112 = ((Path)(target));
                        return;
                    }

                case 19:
                    {
                        path114 = ((Path)(target));
                        return;
                    }

                case 20:
                    {
                        path116 = ((Path)(target));
                        return;
                    }

                case 21:
                    {
                        path118 = ((Path)(target));
                        return;
                    }

                case 22:
                    {
                        g124 = ((Canvas)(target));
                        return;
                    }

                case 23:
                    {
                        path122 = ((Path)(target));
                        return;
                    }

                case 24:
                    {
                        g134 = ((Canvas)(target));
                        return;
                    }

                case 25:
                    {
                        path128 = ((Path)(target));
                        return;
                    }

                case 26:
                    {
                        path130 = ((Path)(target));
                        return;
                    }

                case 27:
                    {
                        path132 = ((Path)(target));
                        return;
                    }

                case 28:
                    {
                        g144 = ((Canvas)(target));
                        return;
                    }

                case 29:
                    {
                        path138 = ((Path)(target));
                        return;
                    }

                case 30:
                    {
                        path140 = ((Path)(target));
                        return;
                    }

                case 31:
                    {
                        path142 = ((Path)(target));
                        return;
                    }
            }

            _contentLoaded = true;
        }
    }
}
