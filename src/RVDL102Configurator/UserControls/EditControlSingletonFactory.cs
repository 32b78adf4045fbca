/*
 * Keeps one fill-docked instance per exact control type, created through its parameterless
 * constructor on the first request and returned again on later requests.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RVDL102Configurator.UserControls
{
    public static class EditControlSingletonFactory
    {
        static private List<UserControl> ControlList = new List<UserControl>();
        static public UserControl GetUserControl(Type control)
        {
            foreach(UserControl c in ControlList)
            {
                // The comparison is by exact type, so a subclass is not reused for its base type.
                if(c.GetType() == control)
                {
                    return c;
                }
            }

            UserControl newControl = (UserControl)Activator.CreateInstance(control);
            newControl.Dock = DockStyle.Fill;
            ControlList.Add(newControl);

            return newControl;
        }
    }
}
