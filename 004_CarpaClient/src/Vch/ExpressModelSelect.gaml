<Form>
  <DropDownEdit Name="ExpressModel" />
  <Button Name="btnOk" Text="Fetches express info for the chosen partners" />
</Form>
