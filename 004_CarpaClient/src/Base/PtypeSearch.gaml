<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <CheckBox Name="chkstopdate" Text='Ticking the box fills an empty stop date with today as "yyyy-MM-dd" and enables it' />
  <DateEdit Name="stopdate" />
  <TextEdit Name="barcode" />
  <TextEdit Name="name" />
  <CheckBox Name="chkissuedate" Text="Works the same way as doChangeDate" />
  <DateEdit Name="issuedate" />
  <Button Name="__button1" Text="doConfirm" />
  <Label Name="path" />
  <XWGrid Name="grid" />
  <Button Name="btnEdit" Text="Nothing happens when no row is selected" />
  <Button Name="btnDel" Text="doDelete" />
  <Button Name="__button2" Text="查看某商品某组织的库存详情" />
</Form>
