// Stand-in for Silverlight's XAML parser: reads App.xaml and MainPage.xaml, this far and no further.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows;

internal class XamlReader
{
    private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
    private readonly object root;

    internal XamlReader(object root)
    {
        this.root = root;
    }

    internal void Load(string file) => this.Fill(this.root, XDocument.Load(this.root.GetType().Assembly.GetManifestResourceStream(file)).Root);

    // clr-namespace: is the application's; the stubs' type names don't overlap.
    private Type TypeOf(XName name)
    {
        string space = name.NamespaceName;
        // Any other namespace is matched by the type's bare name among the stubs' exported types,
        // whereas Silverlight's parser maps each XML namespace to its own assemblies and
        // namespaces.
        return space.StartsWith("clr-namespace:")
            ? this.root.GetType().Assembly.GetType(space.Substring(14) + "." + name.LocalName)
            : typeof(XamlReader).Assembly.GetExportedTypes().First(t => t.Name == name.LocalName);
    }

    private object Create(XElement element)
    {
        object created = Activator.CreateInstance(this.TypeOf(element.Name));
        this.Fill(created, element);
        return created;
    }

    private void Fill(object target, XElement element)
    {
        foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
        {
            if (attribute.Name == X + "Name")
            {
                ((FrameworkElement)target).Name = attribute.Value;
                ((FrameworkElement)this.root).Names[attribute.Value] = target;
            }
            else if (attribute.Name.Namespace != X)
            {
                this.Set(target, attribute.Name.LocalName, attribute.Value);
            }
        }

        if (target is DataTemplate template)
        {
            XElement content = element.Elements().Single();
            template.Create = () => this.Create(content);
            return;
        }

        foreach (XElement child in element.Elements())
        {
            string[] member = child.Name.LocalName.Split('.');
            if (member.Length == 1)
            {
                UIElement content = (UIElement)this.Create(child);
                content.Parent = (UIElement)target;
                if (target is Grid grid)
                {
                    grid.Children.Add(content);
                }
                else if (target is ItemsControl items)
                {
                    items.Items.Add(content);
                }
                else
                {
                    ((UserControl)target).Content = content;
                }
            }
            else if (target.GetType().GetProperty(member[1]) is PropertyInfo property)
            {
                // Resources, in order: one may use those before it.
                IDictionary resources = (IDictionary)property.GetValue(target);
                foreach (XElement resource in child.Elements())
                {
                    resources[resource.Attribute(X + "Key").Value] = this.Create(resource);
                }
            }
            else
            {
                Type owner = this.TypeOf(child.Name.Namespace + member[0]);
                owner.GetMethod("Set" + member[1]).Invoke(null, new[] { target, this.Create(child.Elements().Single()) });
            }
        }
    }

    private void Set(object target, string name, string text)
    {
        // An event hooks the root's private handler of that name.
        EventInfo handled = target.GetType().GetEvent(name);
        if (handled != null)
        {
            handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, this.root, text));
            return;
        }

        PropertyInfo property = target.GetType().GetProperty(name);
        // Attribute text is converted here only as an enum or by Convert.ChangeType, whereas
        // Silverlight's parser also uses type converters, such as those for brushes and
        // thicknesses.
        object value = text.StartsWith("{") ? this.Markup(text) : property.PropertyType.IsEnum
            ? Enum.Parse(property.PropertyType, text)
            : Convert.ChangeType(text, property.PropertyType);
        if (value is Binding binding && property.PropertyType != typeof(Binding))
        {
            binding.Attach((FrameworkElement)target, property);
        }
        else
        {
            property.SetValue(target, value);
        }
    }

    // {StaticResource Key}, or {Binding Path, Mode=..., Source={StaticResource Key}}.
    private object Markup(string text)
    {
        // Only StaticResource and Binding are read here, whereas Silverlight's parser also knows
        // other markup extensions such as TemplateBinding and RelativeSource.
        string[] words = text.Substring(1, text.Length - 2).Split(' ', 2);
        if (words[0] == "StaticResource")
        {
            return this.root is FrameworkElement page && page.Resources.TryGetValue(words[1], out object found)
                ? found
                : Application.Current.Resources[words[1]];
        }

        Binding binding = new Binding();
        foreach (string[] part in words[1].Split(',').Select(p => p.Trim().Split('=', 2)))
        {
            this.Set(binding, part.Length == 1 ? "Path" : part[0], part.Last());
        }

        return binding;
    }
}
