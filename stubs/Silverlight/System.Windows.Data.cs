// Stand-in for Silverlight's System.Windows.Data.
using System.ComponentModel;
using System.Reflection;

namespace System.Windows.Data;

/// <summary>
/// OneTime is missing here, unlike Silverlight's BindingMode.
/// </summary>
public enum BindingMode
{
    OneWay,
    TwoWay,
}

public class Binding
{
    public string Path { get; set; }

    public BindingMode Mode { get; set; }

    public object Source { get; set; }

    /// <summary>
    /// Path is read as one property name here; Silverlight's binding also follows dotted paths.
    /// </summary>
    internal object Evaluate(object source) => source.GetType().GetProperty(this.Path).GetValue(source);

    // Binds to Source, else to each DataContext the target is given.
    internal void Attach(FrameworkElement target, PropertyInfo property)
    {
        target.Changed += name =>
        {
            if (name == "DataContext" && this.Source == null)
            {
                this.Bind(target, property, target.DataContext);
            }
        };
        if (this.Source != null)
        {
            this.Bind(target, property, this.Source);
        }
    }

    // Sets the target, follows the source's PropertyChanged; TwoWay hands the target's changes back.
    private void Bind(FrameworkElement target, PropertyInfo property, object source)
    {
        Action update = () => property.SetValue(target, this.Evaluate(source));
        if (source is INotifyPropertyChanged notifying)
        {
            notifying.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == this.Path)
                {
                    update();
                }
            };
        }

        target.Changed += name =>
        {
            if (name == property.Name && this.Mode == BindingMode.TwoWay)
            {
                source.GetType().GetProperty(this.Path).SetValue(source, property.GetValue(target));
            }
        };
        update();
    }
}
