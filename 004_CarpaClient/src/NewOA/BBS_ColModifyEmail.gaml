<Form>
  <TextEdit Name="tEmail" />
  <Button Name="btnedit" Text="doEdit" />
</Form>
