/*
 * Reads a workflow edit matrix from an XML file once, in the constructor, and answers lookups over
 * its two lists. Default assignments carry a queue type, a default group and work groups; work
 * groups carry a group name and the groups they can assign to. Name matching uses
 * GenUtil.Util.StringUtil.equalsIgnoreCase, except in getDefaultAssignmentForQueue, which trims
 * and upper-cases both sides. The Unassigned and Assigned methods list every group name and filter
 * it against the groups tied to one role or queue type. Catch blocks pass the caught exception on
 * to the caller.
 */
using PermitGenUtil.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace PermitGenUtil
{
    public class PermitWorkFlowEditMatrix
    {
        /// <summary>
        /// Filled once per instance by the constructor and only read afterwards; each new
        /// PermitWorkFlowEditMatrix reads the XML file again.
        /// </summary>
        private WorkFlowEditMatrix editMatrix;
        /// <summary>
        /// Loads eagerly, so a missing or malformed file makes construction throw rather than a
        /// later lookup.
        /// </summary>
        public PermitWorkFlowEditMatrix()
        {
            editMatrix = DeserializeXML();
        }

        /// <summary>
        /// Collects the DefaultGroup of each default assignment whose QueueType equals queueType
        /// ignoring case, skipping null groups. No match gives an empty list; several assignments
        /// with that queue type give several entries.
        /// </summary>
        public List<string> permitApprovalWorkFlow(string queueType)
        {
            List<string> defaultWGroup = new List<string>();
            try
            {
                foreach (Assignment aAssignment in editMatrix.DefaultAssignments)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(aAssignment.QueueType, queueType))
                    {
                        if (aAssignment.DefaultGroup != null)
                            defaultWGroup.Add(aAssignment.DefaultGroup);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return defaultWGroup;
        }

        /// <summary>
        /// Returns each WorkGroup whose GroupName matches Role ignoring case, so duplicate group
        /// names in the XML yield more than one entry.
        /// </summary>
        public List<WorkGroup> permitApprovalRoles(string Role)
        {
            List<WorkGroup> RoleParms = new List<WorkGroup>();
            try
            {
                foreach (WorkGroup awGroup in editMatrix.WorkGroups)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(awGroup.GroupName, Role))
                        RoleParms.Add(awGroup);
                }
            }
            catch (Exception ex) { throw ex; }
            return RoleParms;
        }

        /// <summary>
        /// Compares after Trim and ToUpper, so " permit " matches "PERMIT". The loop does not stop
        /// at a match, so with duplicates the last assignment wins, and with none it returns null;
        /// a null QueueType throws NullReferenceException.
        /// </summary>
        public Assignment getDefaultAssignmentForQueue(string Queuetype)
        {
            Assignment aAssignment = null;
            try
            {
                foreach (Assignment Agsmnt in editMatrix.DefaultAssignments)
                {
                    if (Agsmnt.QueueType.Trim().ToUpper() == Queuetype.Trim().ToUpper())
                    {
                        aAssignment = Agsmnt;
                    }

                }
            }
            catch (Exception ex) { throw ex; }
            return aAssignment;

        }

        /// <summary>
        /// Lists group names not among the AssignToGroups of the group named Role. With groups A
        /// (assigns to B), B and C and Role A, B is removed, giving A and C. This Contains check is
        /// case-sensitive, unlike the name match.
        /// </summary>
        public List<string> UnassignedRoles(string Role)
        {
            List<string> assignedRoles = new List<string>();

            List<string> RoleParms = new List<string>();
            List<string> UAroles = new List<string>();
            try
            {
                foreach (WorkGroup awGroup in editMatrix.WorkGroups)
                {
                    RoleParms.Add(awGroup.GroupName);
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(awGroup.GroupName, Role))
                    {
                        for (int i = 0; i < awGroup.AssignToGroups.Count; i++)
                            assignedRoles.Add(awGroup.AssignToGroups[i]);
                    }
                }
                foreach (string s in RoleParms)
                {
                    if (!assignedRoles.Contains(s))
                        UAroles.Add(s);
                }
            }
            catch (Exception ex) { throw ex; }
            return UAroles;
        }
        /// <summary>
        /// Filters the same way against the WorkGroups of the assignments whose QueueType matches
        /// Qtype; a queue type with no assignment leaves every group name in the result.
        /// </summary>
        public List<string> UnassignedQtypes(string Qtype)
        {
            List<string> assignedQTypes = new List<string>();

            List<string> RoleParms = new List<string>();
            List<string> UAroles = new List<string>();
            try
            {
                foreach (WorkGroup awGroup in editMatrix.WorkGroups)
                {
                    RoleParms.Add(awGroup.GroupName);

                }
                foreach (Assignment aAssignment in editMatrix.DefaultAssignments)
                {

                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(aAssignment.QueueType, Qtype))
                    {
                        for (int i = 0; i < aAssignment.WorkGroups.Count; i++)
                            assignedQTypes.Add(aAssignment.WorkGroups[i]);
                    }



                }

                foreach (string s in RoleParms)
                {
                    if (!assignedQTypes.Contains(s))
                        UAroles.Add(s);
                }
            }
            catch (Exception ex) { throw ex; }
            return UAroles;
        }

        /// <summary>
        /// Keeps the group names that do appear in the matching assignments' WorkGroups, in
        /// WorkGroups order. Names listed in an assignment but absent from WorkGroups are dropped,
        /// and duplicate group names appear as often as they are defined.
        /// </summary>
        public List<string> AssignedQtypes(string Qtype)
        {
            List<string> assignedQTypes = new List<string>();
          
            List<string> RoleParms = new List<string>();
            List<string> UAroles = new List<string>();
            try
            {
                foreach (Assignment aAssignment in editMatrix.DefaultAssignments)
                {

                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(aAssignment.QueueType, Qtype))
                    {
                        for (int i = 0; i < aAssignment.WorkGroups.Count; i++)
                            assignedQTypes.Add(aAssignment.WorkGroups[i]);
                    }



                }
                foreach (WorkGroup awGroup in editMatrix.WorkGroups)
                {
                    RoleParms.Add(awGroup.GroupName);

                }
                foreach (string s in RoleParms)
                {
                    if (assignedQTypes.Contains(s))
                        UAroles.Add(s);
                }
            }
            catch (Exception ex) { throw ex; }
            return UAroles;
        }

        /// <summary>
        /// Returns the QueueType of each default assignment that lists Role among its WorkGroups;
        /// an assignment listing Role twice adds its queue type twice.
        /// </summary>
        public List<string> permitApprovalQTypes(string Role)
        {
            List<string> queues = new List<string>();
            try
            {
                foreach (Assignment anAssignment in editMatrix.DefaultAssignments)
                {
                    foreach (string s in anAssignment.WorkGroups)
                    {
                        if (GenUtil.Util.StringUtil.equalsIgnoreCase(s, Role))
                            queues.Add(anAssignment.QueueType);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return queues;
        }

        public List<Assignment> DefaultAssignments()
        {
            return editMatrix.DefaultAssignments;
        }


        /// <summary>
        /// Like permitApprovalWorkFlow but without the null check, so an assignment with a null
        /// DefaultGroup adds null to the list.
        /// </summary>
        public List<String> defaultWorkGroup(string qtype)
        {
            List<String> defaultWG = new List<string>();
            try
            {
                foreach (Assignment anAssignment in editMatrix.DefaultAssignments)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(anAssignment.QueueType, qtype))
                        defaultWG.Add(anAssignment.DefaultGroup);
                }


            }
            catch (Exception ex) { throw ex; }
            return defaultWG;
        }



        /// <summary>
        /// Adds the DefaultGroup of each assignment whose QueueType is not the empty string; a null
        /// QueueType passes this test, since null != "" is true.
        /// </summary>
        public List<String> AlldefaultWorkGroup()
        {
            List<String> defaultWG = new List<string>();
            try
            {
                foreach (Assignment anAssignment in editMatrix.DefaultAssignments)
                {
                    if (anAssignment.QueueType != "")
                        defaultWG.Add(anAssignment.DefaultGroup);
                }


            }
            catch (Exception ex) { throw ex; }
            return defaultWG;
        }


        /// <summary>
        /// Group names come back in file order, with duplicates kept.
        /// </summary>
        public List<string> WFGroupNames()
        {
            List<string> names = new List<string>();

            try
            {
                foreach (WorkGroup anAssignment in editMatrix.WorkGroups)
                {
                    names.Add(anAssignment.GroupName);

                }
            }
            catch (Exception ex) { throw ex; }
            return names;
        }


        /// <summary>
        /// The path is the file name appended to ODOWSettings.XMLFilesFolderForOO, so that setting
        /// must end with a path separator. A null XmlResolver keeps loading from resolving external
        /// entities or DTDs. The empty WorkFlowEditMatrix only supplies its type to XmlSerializer;
        /// the result is read from the document's root element.
        /// </summary>
        public WorkFlowEditMatrix DeserializeXML()
        {
            string name = GenUtil.Util.OO.ODOWSettings.XMLFilesFolderForOO + "WorkFlowEditMatrix.xml";

            WorkFlowEditMatrix parms = new WorkFlowEditMatrix();


            // Load xml file
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(name);
            XmlNodeReader nodeReader =
                new XmlNodeReader(doc.DocumentElement);

            // deserialize xml to object
            XmlSerializer objReader;

            objReader = new XmlSerializer(parms.GetType());

            return ((WorkFlowEditMatrix)(objReader.Deserialize(nodeReader)));
        }

    }
}
