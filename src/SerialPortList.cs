/*
 * Takes one snapshot of the system's serial port names at construction, and GetPortList returns
 * that snapshot without querying again.
 */
using System;
using System.IO.Ports;

namespace LI_Communicator
{
    class SerialPortList
    {
        public static String USBVirtualComPort = "";
        private String[] serialPortList;
        public SerialPortList(){

            this.serialPortList = SerialPort.GetPortNames();
        }

        public String[] GetPortList()
        {

            return this.serialPortList;
        }


    }
}
