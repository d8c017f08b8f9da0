<Form>
  <HiddenField Name="cid" DataField="cid" />
  <HiddenField Name="edittype" DataField="edittype" />
  <HiddenField Name="isuse" />
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" />
  <NumberEdit Name="rate" />
  <RadioButtonList Name="basistype" DataField="basistype" />
  <Button Name="btnOK" Text="确定按钮事件" />
</Form>
