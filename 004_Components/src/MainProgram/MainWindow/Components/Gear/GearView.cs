using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.VisualBasic.CompilerServices;

namespace MainProgram.MainWindow.Components.Gear
{
    [DesignerGenerated()]
    public class GearView : UserControl, IComponentConnector
    {
        public GearView()
        {
            InitializeComponent();
        }

        private Border _GreyOutElement;
        private bool _contentLoaded;

        internal virtual Border GreyOutElement
        {
            get
            {
                return _GreyOutElement;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GreyOutElement = value;
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode()]
        public void InitializeComponent()
        {
            if ((_contentLoaded))
                return;
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/ZalviZa;component/mainwindow/components/gear/gearview.xaml", UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode(), EditorBrowsable(EditorBrowsableState.Never)]
        public void Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    {
                        GreyOutElement = ((Border)(target));
                        return;
                    }
            }

            _contentLoaded = true;
        }
    }
}
