<Form>
  <XWGrid Name="grid">
    <Column DataField="fullname" />
  </XWGrid>
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <Button Name="btnAdd" Text="doAdd" />
</Form>
