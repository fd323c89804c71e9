/*
 * Shared static fields for e-mail, serial number and country, null until assigned.
 */
using System;

namespace LI_Communicator
{
    public static class LiveUpdateData
    {
        public static String eMail;
        public static String serialNumber;
        public static String country;
    }
}
