<Form>
  <HiddenField Name="stype" DataField="stype" />
  <HiddenField Name="storageusercode" />
  <HiddenField Name="spid" />
  <HiddenField Name="preprice" />
  <HiddenField Name="prinklecode" />
  <HPanel Name="stypePanel" />
  <TextLabel Name="stypename" />
  <VPanel Name="dataArea" />
  <DropDownEdit Name="barcode" />
  <XWSelectorEdit Name="UserCode" />
  <TextEdit Name="name" DataField="name" />
  <XWSelectorEdit Name="PtypeName" />
  <TextEdit Name="standard" DataField="standard" />
  <SelectorEdit Name="prickle" />
  <NumberEdit Name="price" DataField="price" />
  <TextEdit Name="area" DataField="area" />
  <XWSelectorEdit Name="storage" />
  <TextEdit Name="Type" />
  <TextEdit Name="Usefullifeday" />
  <XWSelectorEdit Name="selectCustomItemtype" />
  <HiddenField Name="hidCustomItemId" />
  <HiddenField Name="hidCustomItemFrom" />
  <HiddenField Name="hidCustomItemReferenceIdList" />
  <TextEdit Name="printcode" />
  <NumberEdit Name="num" />
  <TextEdit Name="code" />
  <BarcodePrint Name="barcodePrint" />
  <Button Name="btnprint" Text="doPrint" />
  <Button Name="stypeSel" Text="doStypeSelect" />
  <Button Name="__button1" Text="doPrintSet" />
  <Button Name="__button2" Text="Opens the input settings that decide label prices and associations" />
  <Button Name="__button3" Text="refresh" />
</Form>
