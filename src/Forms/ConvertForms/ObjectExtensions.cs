/*
 * Reflection and UI helpers. Clone makes a shallow copy: it reads each public property into a
 * name-to-value dictionary, then writes each value onto a new instance of the runtime type.
 * ColorByValidity tints a control's background by a validity flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DiadocSender.Forms.ConvertForms;

public static class ObjectExtensions
{
    public static T Clone<T>(this T entity) where T : class
    {
        // The runtime type needs a parameterless constructor, or CreateInstance throws.
        var clone = (T)Activator.CreateInstance(entity.GetType());
        var properties = entity.AsPropValueDictionary();

        // Only references are copied, so nested objects such as Bank end up shared by the original
        // and the clone.
        foreach (var propertyInfo in clone.GetType().GetProperties()) clone.GetType().GetProperty(propertyInfo.Name).SetValue(clone, properties[propertyInfo.Name]);

        return clone;
    }

    public static IDictionary<string, object> AsPropValueDictionary<T>(this T instance, params BindingFlags[] bindingFlags)
    {
        var flags = BindingFlags.Default;
        // Several flags are OR-combined; for example, Public and Instance give Public|Instance.
        switch (bindingFlags.Count())
        {
            case 0:
                flags = BindingFlags.Default;
                break;
            case 1:
                flags = bindingFlags[0];
                break;
            default:
                flags = bindingFlags.Aggregate(flags, (current, bindingFlag) => current | bindingFlag);
                break;
        }

        // With no flags, GetProperties() returns the public instance and static properties.
        return flags != BindingFlags.Default ? instance.GetType().GetProperties(flags).ToDictionary(prop => prop.Name, prop => prop.GetValue(instance)) : instance.GetType().GetProperties().ToDictionary(prop => prop.Name, prop => prop.GetValue(instance));
    }

    public static void ColorByValidity(this Control control, bool valid)
    {
        // Window colour marks a valid value, Info colour an invalid one.
        control.BackColor = valid ? SystemColors.Window : SystemColors.Info;
    }
}
