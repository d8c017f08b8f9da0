/*
 * Decides whether a field name is a distributing field. The name must split on '_' into exactly
 * four parts, the first empty and the second "dtb". A child-field collection can also require a
 * given fourth part. Each overload packs its child arguments into a collection and forwards to the
 * ICollection overload.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;


namespace CarpaClient.Controls
{
    /// <summary>
    /// Drp系统通用
    /// </summary>
    public static class DrpUtils
    {
        /// <summary>
        /// With an empty list, any well-formed distributing field matches.
        /// </summary>
        public static bool IsDistributingField(string field)
        {
            return IsDistributingField(field, new List<string>());
        }

        public static bool IsDistributingField(string field, string childField)
        {
            ICollection<string> childFields = new List<string>();
            childFields.Add(childField);
            return IsDistributingField(field, childFields);
        }

        /// <summary>
        /// When no child field is passed the empty collection is used.
        /// That case then matches any distributing field.
        /// </summary>
        public static bool IsDistributingField(string field, params string[] childFields)
        {
            ICollection<string> childFieldCollection = new List<string>();
            // A null array arrives only when a caller passes null explicitly. It is treated like
            // no child fields.
            if (childFields == null || childFields.Length == 0)
            {
                return IsDistributingField(field, childFieldCollection);
            }
            else
            {
                for (int i = 0; i < childFields.Length; i++)
                {
                    childFieldCollection.Add(childFields[i]);
                }
                return IsDistributingField(field, childFieldCollection);
            }
        }

        public static bool IsDistributingField(string field, ICollection<string> childFields)
        {
            if (string.IsNullOrEmpty(field))
            {
                return false;
            }
            // Example: "_dtb_x_qty" splits into "", "dtb", "x", "qty", which has four parts and
            // passes. "dtb_x_qty" has only three parts and returns false.
            string[] ss = field.Split('_');
            if (ss.Length != 4)
            {
                return false;
            }
            // An empty first part means the name must begin with an underscore.
            if (!string.IsNullOrEmpty(ss[0]) || ss[1] != "dtb")
            {
                return false;
            }
            if (childFields == null || childFields.Count == 0)
            {
                return true;
            }
            // Only the fourth part is matched against the child fields. The third part is never
            // checked. For "_dtb_x_qty", children {"qty"} gives true and {"price"} gives false.
            if (childFields.Contains(ss[3]))
            {
                return true;
            }
            return false;
        }
    }
}
