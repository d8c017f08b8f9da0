<Form>
  <TextEdit Name="fullname" />
  <TextEdit Name="usercode" DataField="usercode" />
  <DropDownEdit Name="AssistType" />
  <Button Name="btnOk" Text="doOk" />
</Form>
