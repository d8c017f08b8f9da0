<Form>
  <CloseButton Name="btnClose" />
</Form>
